/*
 * Registers two AutoMapper maps between the 0531 versioned and the unversioned
 * TerminalContactlessApplicationConfigData containers, so CreateMap must run on the configuration
 * before the mapper is built. Going to the unversioned form, members with matching names copy by
 * convention, the kernel id is wrapped in a one-byte array, and every other listed member is
 * ignored. Going back, the data is narrowed to what the 0531 shape holds: one byte of kernel id, a
 * shorter bitmap, one limit per currency, and empty or zero random-selection settings.
 */
using System.Collections.Generic;
using System.Linq;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class TerminalContactlessApplicationConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container.TerminalContactlessApplicationConfigData, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.AsrpDataSupportedFlag, opt =>
                {
                    // Ignored members are not written by the map, so they keep whatever value the
                    // new unversioned object was constructed with.
                    opt.Ignore();
                })
                .ForMember(x => x.ContactlessKernelId, opt =>
                {
                    // The versioned kernel id becomes a single-byte array, the form the reverse
                    // map reads back from index 0.
                    opt.MapFrom(src => new byte[] { (byte)src.ContactlessKernelId });
                })
                .ForMember(x => x.CountryRestrictionBitmap, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.ContactlessAccountVerificationCVMFlag, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.ContactlessBalanceInquiryCVMFlag, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.ContactlessCombinationOptions, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.ContactlessConfigurationOptionsPure, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.ContactlessFallbackIndicator, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.ContactlessIssUpdateParameter, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.ContactlessTimeoutRemoval, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.DeferredAuthorisationCapability, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.InstallmentCapability, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.MaxTargetPercentageForRandomSelection, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.PartialApprovalCapability, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.PrepaidPrintingFlag, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.SupportedAsrpData, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.TargetPercentageForRandomSelection, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.ThresholdRandomSelections, opt =>
                {
                    opt.Ignore();
                })
                .ForMember(x => x.VoiceRequestPhoneNumber, opt =>
                {
                    opt.Ignore();
                });

            // The reverse map reads the kernel id from index 0, so it needs a non-empty array. It
            // keeps at most the first two bytes of ApplicationTrxFunctionsBitmap, and a shorter
            // bitmap is copied whole. ListExcludedAids and ThresholdRandomSelections become new
            // empty lists, both percentages become 0, and ParentContainer is left unset.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalContactlessApplicationConfigData, Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ContactlessKernelId, opt => opt.MapFrom(y => y.ContactlessKernelId[0]))
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.TerminalContactlessLimits, opt =>
                {
                    // Selecting limits per currency keeps one entry for each currency code, even
                    // when the unversioned list holds several program-specific limits for that
                    // currency.
                    opt.MapFrom(y => GetTerminalContactlessLimits(y.TerminalContactlessLimits));
                })
                .ForMember(x => x.ApplicationTrxFunctionsBitmap, opt
                    => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()))
                .ForMember(x => x.ListExcludedAids, opt => opt.MapFrom(y => new List<byte[]>()))
                .ForMember(x => x.MaxTargetPercentageForRandomSelection, opt => opt.MapFrom(y => 0))
                .ForMember(x => x.ThresholdRandomSelections, opt => opt.MapFrom(y => new List<Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container.ThresholdRandomSelection>()))
                .ForMember(x => x.TargetPercentageForRandomSelection, opt => opt.MapFrom(y => 0)
                );
        }

        /// <summary>
        /// Groups the limits by CurrencyCode and returns one limit per group, in the order each
        /// currency first appears. Within a group, the first limit whose
        /// ContactlessApplicationPrgramId is null or empty wins, and otherwise the group's first
        /// entry is used. Example: for currency 978 with entries [A (id 01), B (empty id)], B is
        /// picked. For currency 756 with [C (id 01), D (id 02)], C is picked. A null input list
        /// makes GroupBy throw.
        /// </summary>
        private static List<TerminalContactlessLimit> GetTerminalContactlessLimits(List<TerminalContactlessLimit> terminalContactlessLimits)
        {
            List<TerminalContactlessLimit> retList = new List<TerminalContactlessLimit>();
            foreach (var tcLimitsPerCurrency in terminalContactlessLimits.GroupBy(x => x.CurrencyCode))
            {
                TerminalContactlessLimit terminalContactlessLimit = tcLimitsPerCurrency
                    .FirstOrDefault(x => x.ContactlessApplicationPrgramId == null || x.ContactlessApplicationPrgramId.Length == 0);

                if (terminalContactlessLimit == null)
                {
                    // First cannot throw here, because GroupBy never yields an empty group.
                    terminalContactlessLimit = tcLimitsPerCurrency.First();
                }

                retList.Add(terminalContactlessLimit);
            }

            // The result is an empty list if the input list is empty.
            return retList;
        }
    }
}
