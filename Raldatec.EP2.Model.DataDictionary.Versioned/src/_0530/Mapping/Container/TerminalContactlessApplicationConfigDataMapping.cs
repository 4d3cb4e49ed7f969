/*
 * Registers AutoMapper maps in both directions between the version 0530 and the unversioned
 * terminal contactless application config containers. The versioned-to-unversioned map relies on
 * name matching and ignores a fixed set of destination members. The reverse map narrows the data
 * to fit the versioned shape: it keeps one contactless limit per currency, cuts the transaction
 * functions bitmap to two bytes, and fills the random-selection fields and the excluded AID list
 * with empty defaults. CreateMap must be called on the configuration expression before the mapper
 * is built.
 */
using System.Linq;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    public static class TerminalContactlessApplicationConfigDataMapping
    {
        /// <summary>
        /// Both maps are added to the given configuration, so calling this once per configuration
        /// is enough for conversions in either direction.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Ignore leaves these destination members untouched by the mapping, so they keep
            // whatever value the new unversioned object starts with, and configuration validation
            // does not report them as unmapped.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container.TerminalContactlessApplicationConfigData, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.AsrpDataSupportedFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessConfigurationOptions, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessKernelId, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessAccountVerificationCVMFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessBalanceInquiryCVMFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessCombinationOptions, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessConfigurationOptionsPure, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessFallbackIndicator, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessIssUpdateParameter, opt => { opt.Ignore(); })
                .ForMember(x => x.ContactlessTimeoutRemoval, opt => { opt.Ignore(); })
                .ForMember(x => x.CountryRestrictionBitmap, opt => { opt.Ignore(); })
                .ForMember(x => x.DeferredAuthorisationCapability, opt => { opt.Ignore(); })
                .ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.InstallmentCapability, opt => { opt.Ignore(); })
                .ForMember(x => x.MaxTargetPercentageForRandomSelection, opt => { opt.Ignore(); })
                .ForMember(x => x.PartialApprovalCapability, opt => { opt.Ignore(); })
                .ForMember(x => x.PrepaidPrintingFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.ProductRestrictionFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.SupportedAsrpData, opt => { opt.Ignore(); })
                .ForMember(x => x.TargetPercentageForRandomSelection, opt => { opt.Ignore(); })
                .ForMember(x => x.ThresholdRandomSelections, opt => { opt.Ignore(); })
                .ForMember(x => x.VoiceRequestPhoneNumber, opt => { opt.Ignore(); })
                ;

            // ParentContainer and ZeroAmountAllowedFlag are ignored, so the mapping does not set
            // them on the versioned object.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalContactlessApplicationConfigData, Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container.TerminalContactlessApplicationConfigData>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.ZeroAmountAllowedFlag, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalContactlessLimits, opt => { opt.MapFrom(y => GetTerminalContactlessLimits(y.TerminalContactlessLimits)); })
                .ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => { opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()); })
                .ForMember(x => x.ListExcludedAids, opt => { opt.MapFrom(y => new System.Collections.Generic.List<byte[]>()); })
                .ForMember(x => x.MaxTargetPercentageForRandomSelection, opt => { opt.MapFrom(y => 0); })
                .ForMember(x => x.ThresholdRandomSelections, opt => { opt.MapFrom(y => new System.Collections.Generic.List<Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container.ThresholdRandomSelection>()); })
                .ForMember(x => x.TargetPercentageForRandomSelection, opt => { opt.MapFrom(y => 0); })
                ;
        }

        /// <summary>
        /// Picks one limit per currency code and keeps the currencies in the order of their first
        /// appearance, because GroupBy preserves source order. An empty input gives an empty list.
        /// </summary>
        private static System.Collections.Generic.List<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalContactlessLimit> GetTerminalContactlessLimits(System.Collections.Generic.List<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalContactlessLimit> terminalContactlessLimits)
        {
            var reducedTerminalContactlessLimits = new System.Collections.Generic.List<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalContactlessLimit>();
            var terminalContactlessLimitsGroupedByCurrencyCode = terminalContactlessLimits.GroupBy(x => x.CurrencyCode);
            foreach (var terminalContactlessLimitsForCurrencyCode in terminalContactlessLimitsGroupedByCurrencyCode)
            {
                // A limit whose program id is null or zero-length is preferred as the currency's
                // general limit. For example, with [EUR with id A, EUR with empty id, CHF with id
                // B], the result is [EUR with empty id, CHF with id B].
                var terminalContactlessLimit = terminalContactlessLimitsForCurrencyCode.FirstOrDefault(x => x.ContactlessApplicationPrgramId == null || x.ContactlessApplicationPrgramId.Length == 0);
                if (terminalContactlessLimit == null)
                {
                    // If every limit in the group has a program id, the first limit in the group
                    // is used instead. A group always has at least one element, so First cannot
                    // throw here.
                    terminalContactlessLimit = terminalContactlessLimitsForCurrencyCode.First();
                }
                reducedTerminalContactlessLimits.Add(terminalContactlessLimit);
            }

            return reducedTerminalContactlessLimits;
        }
    }
}
