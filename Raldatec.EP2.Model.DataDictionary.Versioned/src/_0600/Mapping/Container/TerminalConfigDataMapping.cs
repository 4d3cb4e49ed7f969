/*
 * Registers two AutoMapper maps between the versioned 0600 TerminalConfigData (alias
 * Ep2CorDatenDataElement) and the unversioned TerminalConfigData (alias Ep2CorDatenContainer), one
 * for each direction. Most members that differ only by a Terminal prefix are paired explicitly, so
 * each rename must be kept consistent in both maps. PmsId is the only member passed through a
 * converter, and each direction uses the matching PmsIdConverter method.
 */
using System;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2CorDatenContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2CorDatenDataElement = Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
	/// <summary>
	/// Static holder with no state; its single method only adds map definitions to the expression
	/// it is given.
	/// </summary>
	public static class TerminalConfigDataMapping
	{
		/// <summary>
		/// Must run on the configuration expression before a MapperConfiguration is built from it,
		/// because maps added later are not part of that configuration.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Versioned-to-unversioned map: the ignored destination members get no value from the
			// source and keep their defaults. Ignoring them also stops AutoMapper configuration
			// validation from reporting them as unmapped. For example, a source Capabilities value
			// lands in TerminalCapabilities, and CountryCode lands in TerminalCountryCode.
			mapperCfg.CreateMap<Ep2CorDatenDataElement.TerminalConfigData, Ep2CorDatenContainer.TerminalConfigData>()
				.ForMember(dst => dst.ContactlessRrpParameters, opt => opt.Ignore())
				.ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.Ignore())
				.ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
				.ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
				.ForMember(dst => dst.MultipleReversalLimit, opt => opt.Ignore())
				.ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag, opt => opt.Ignore())
				.ForMember(dst => dst.MaxStorageDeferredPercentage, opt => opt.Ignore())
				.ForMember(dst => dst.PepperPANSurrogateMerchant, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessDefaultAuthorisationAmount, opt => opt.Ignore())
				.ForMember(dst => dst.ContactlessDefaultCurrencyCode, opt => opt.Ignore())
				.ForMember(dst => dst.SetOfContactlessTerminalCapabilities,
					opt => opt.MapFrom(src => src.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.TerminalCapabilities, opt => opt.MapFrom(src => src.Capabilities))
				.ForMember(dst => dst.TerminalCountryCode, opt => opt.MapFrom(src => src.CountryCode))
                .ForMember(dst => dst.TerminalLocalLanguage, opt => opt.MapFrom(src => src.LocalLanguage))
                .ForMember(dst => dst.TerminalProduct, opt => opt.MapFrom(src => src.Product))
                .ForMember(dst => dst.TerminalRiskManagementCapability,
					opt => opt.MapFrom(src => src.RiskManagementCapability))
                .ForMember(dst => dst.TerminalSupplierId, opt => opt.MapFrom(src => src.SupplierId))
                .ForMember(dst => dst.TerminalSupplierName, opt => opt.MapFrom(src => src.SupplierName))
                .ForMember(dst => dst.TerminalTrxFunctionsCapability,
					opt => opt.MapFrom(src => src.TrxFunctionsCapabilities))
                .ForMember(dst => dst.TerminalType, opt => opt.MapFrom(src => src.Type))
				.ForMember(dst => dst.TimeoutCheckInServerCommunication, opt => opt.Ignore())
				.ForMember(dst => dst.TransactionLimitDeferredAuthorisation, opt => opt.Ignore());


			// Reverse map: only ParentContainer is ignored here, so that member is not set from
			// the unversioned object. The renames mirror the forward map, for example TerminalType
			// goes back to Type, and PmsId is converted back with ConvertToEp2Model.
			mapperCfg.CreateMap<Ep2CorDatenContainer.TerminalConfigData, Ep2CorDatenDataElement.TerminalConfigData>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
				.ForMember(dst => dst.ContactlessTerminalCapabilities,
					opt => opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities))
                .ForMember(dst => dst.Capabilities, opt => opt.MapFrom(src => src.TerminalCapabilities))
				.ForMember(dst => dst.CountryCode, opt => opt.MapFrom(src => src.TerminalCountryCode))
                .ForMember(dst => dst.LocalLanguage, opt => opt.MapFrom(src => src.TerminalLocalLanguage))
                .ForMember(dst => dst.Product, opt => opt.MapFrom(src => src.TerminalProduct))
                .ForMember(dst => dst.RiskManagementCapability,
					opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
                .ForMember(dst => dst.SupplierId, opt => opt.MapFrom(src => src.TerminalSupplierId))
                .ForMember(dst => dst.SupplierName, opt => opt.MapFrom(src => src.TerminalSupplierName))
                .ForMember(dst => dst.TrxFunctionsCapabilities,
					opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
                .ForMember(dst => dst.Type, opt => opt.MapFrom(src => src.TerminalType));
		}
	}
}
