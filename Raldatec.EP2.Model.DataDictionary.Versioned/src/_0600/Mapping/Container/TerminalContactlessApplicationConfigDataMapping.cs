/*
 * Registers two AutoMapper maps between the unversioned TerminalContactlessApplicationConfigData
 * and its version 6 counterpart, in both directions. Going to version 6, the kernel id is narrowed
 * from a byte array to its first byte, and the random-selection settings are set to fixed values
 * instead of being copied. Coming back, the id is widened again, and members that version 6 lacks
 * are ignored. Both maps must be registered on the configuration expression before a mapper is
 * built from it.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    /// <summary>
    /// Holds no state; its only job is registering the maps through CreateMap.
    /// </summary>
    public static class TerminalContactlessApplicationConfigDataMapping
    {
        /// <summary>
        /// Adds both directions on each call, so one call covers round trips between the two
        /// container types.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Only index 0 of the source kernel id is read, so a source of { 2, 5 } yields 2 and
            // the 5 is dropped. Both target percentages are always 0 and the threshold list is
            // always a new empty list, whatever the source holds. ParentContainer is left unset by
            // this map.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessApplicationConfigData, Versioned._0600.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.MapFrom(y => y.ContactlessKernelId[0]))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.ListExcludedAids, opt => opt.Ignore())
                .ForMember(x => x.ListExcludedAids, opt => opt.MapFrom(y => new List<byte[]>()))
                .ForMember(x => x.MaxTargetPercentageForRandomSelection, opt => opt.MapFrom(y => 0))
                .ForMember(x => x.ThresholdRandomSelections, opt => opt.MapFrom(y => new List<Versioned._0600.Container.ThresholdRandomSelection>()))
                .ForMember(x => x.TargetPercentageForRandomSelection, opt => opt.MapFrom(y => 0));

            // The version 6 kernel id comes back as a single-byte array, as it was mapped from.
            // Every Ignore marks a member with no version 6 source;
            // these stay at the target's defaults.
            mapperCfg.CreateMap<Versioned._0600.Container.TerminalContactlessApplicationConfigData, Unversioned.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.MapFrom(src => new byte[] { (byte)src.ContactlessKernelId }))
                .ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
                .ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
                .ForMember(x => x.ContactlessAccountVerificationCVMFlag, opt => opt.Ignore())
                .ForMember(x => x.ContactlessBalanceInquiryCVMFlag, opt => opt.Ignore())
                .ForMember(x => x.ContactlessCombinationOptions, opt => opt.Ignore())
                .ForMember(x => x.ContactlessConfigurationOptionsPure, opt => opt.Ignore())
                .ForMember(x => x.ContactlessFallbackIndicator, opt => opt.Ignore())
                .ForMember(x => x.ContactlessIssUpdateParameter, opt => opt.Ignore())
                .ForMember(x => x.ContactlessTimeoutRemoval, opt => opt.Ignore())
                .ForMember(x => x.DeferredAuthorisationCapability, opt => opt.Ignore())
                .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
                .ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
                .ForMember(x => x.MaxTargetPercentageForRandomSelection, opt => opt.Ignore())
                .ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
                .ForMember(x => x.SupportedAsrpData, opt => opt.Ignore())
                .ForMember(x => x.TargetPercentageForRandomSelection, opt => opt.Ignore())
                .ForMember(x => x.ThresholdRandomSelections, opt => opt.Ignore())
                .ForMember(x => x.VoiceRequestPhoneNumber, opt => opt.Ignore());
        }

    }
}
