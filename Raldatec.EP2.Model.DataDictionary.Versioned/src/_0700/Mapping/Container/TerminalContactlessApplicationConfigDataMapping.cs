/*
 * Registers both directions of the AutoMapper map between the 0700 versioned and the unversioned
 * TerminalContactlessApplicationConfigData, so the data can be converted either way. Each
 * direction is declared on its own with its own ignore list. Every member that is not ignored is
 * copied by matching names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class TerminalContactlessApplicationConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The nine ignored members belong to the unversioned type and get no value from a 0700
            // object, so after mapping they keep the defaults of the new unversioned object.
            mapperCfg.CreateMap<VersionedContainer.TerminalContactlessApplicationConfigData, UnversionedContainer.TerminalContactlessApplicationConfigData > ()
				.ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
				.ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
				.ForMember(x => x.ContactlessAccountVerificationCVMFlag, opt => opt.Ignore())
				.ForMember(x => x.ContactlessBalanceInquiryCVMFlag, opt => opt.Ignore())
				.ForMember(x => x.ContactlessFallbackIndicator, opt => opt.Ignore())
				.ForMember(x => x.DeferredAuthorisationCapability, opt => opt.Ignore())
				.ForMember(x => x.DefaultAuthorisationAmounts, opt => opt.Ignore())
				.ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
				.ForMember(x => x.SupportedAsrpData, opt => opt.Ignore());
            // Only ParentContainer is skipped in this direction. Every other versioned member
            // takes its value from a same-named unversioned member.
            mapperCfg.CreateMap<UnversionedContainer.TerminalContactlessApplicationConfigData, VersionedContainer.TerminalContactlessApplicationConfigData > ()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
