/*
 * Registers AutoMapper maps in both directions between the 0610 versioned and the unversioned
 * terminal contactless application config containers. Both maps are added to the same
 * configuration expression before the mapper is built. The kernel identifier changes shape in each
 * direction, between a single value and a byte array.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System;
using System.Collections.Generic;
using System.Text;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class TerminalContactlessApplicationConfigDataMapping
    {
        #region Public methods
        /// <summary>
        /// Adds both directions in one call, so a round trip works only after this has run on the
        /// configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned: the kernel id becomes a one-byte array, so 2 becomes {2}.
            // Each ignored member keeps whatever value the destination object already holds.
            mapperCfg.CreateMap<Versioned._0610.Container.TerminalContactlessApplicationConfigData, Unversioned.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.AsrpDataSupportedFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessKernelId, opt => opt.MapFrom(src => new byte[] { (byte)src.ContactlessKernelId }))
                .ForMember(x => x.CountryRestrictionBitmap, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessAccountVerificationCVMFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessBalanceInquiryCVMFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessCombinationOptions, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessConfigurationOptionsPure, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessFallbackIndicator, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessIssUpdateParameter, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessTimeoutRemoval, opt => { opt.Ignore(); })
                .ForMember(x => x.DeferredAuthorisationCapability, opt => { opt.Ignore(); })
                .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.InstallmentCapability, opt => { opt.Ignore(); })
                .ForMember(x => x.MaxTargetPercentageForRandomSelection, opt => { opt.Ignore(); })
                .ForMember(x => x.PartialApprovalCapability, opt => { opt.Ignore(); })
                .ForMember(x => x.SupportedAsrpData, opt => { opt.Ignore(); })
                .ForMember(x => x.TargetPercentageForRandomSelection, opt => { opt.Ignore(); })
                .ForMember(x => x.ThresholdRandomSelections, opt => { opt.Ignore(); });

            // Unversioned to versioned: only the first byte of the kernel id array is kept, so {2}
            // maps back to 2, and an empty array makes the mapping fail. The parent container is
            // not set here, and the excluded AID list is always a new empty list.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessApplicationConfigData, Versioned._0610.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.MapFrom(y => y.ContactlessKernelId[0]))
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.ListExcludedAids, opt => { opt.MapFrom(y => new List<byte[]>()); });
        }
        #endregion
    }
}
