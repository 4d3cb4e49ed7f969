using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Security;
using AutoMapper;
using AutoMapper.Configuration;
using U = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
	/// <summary>
	/// AutoMapper mapping for Terminal configuration data.
	/// </summary>
	public static class TerminalConfigDataMapping
	{
		/// <summary>
		/// Creates the mapping.
		/// </summary>
		/// <param name="mapperCfg">The mapper configuration.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Mapping from v0720 to unversioned representation

			mapperCfg.CreateMap<TerminalConfigData, U.Container.TerminalConfigData>()
				.ForMember(dst => dst.PepperPANSurrogateMerchant, opt => opt.Ignore())
				.ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
				.ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
				.ForMember(dst => dst.SetOfContactlessTerminalCapabilities,
					opt => opt.MapFrom(src => src.ContactlessTerminalCapabilities))
				.ForMember(dst => dst.TerminalCapabilities, opt => opt.MapFrom(src => src.Capabilities))
				.ForMember(dst => dst.TerminalCountryCode, opt => opt.MapFrom(src => src.CountryCode))
				.ForMember(dst => dst.TerminalLocalLanguage, opt => opt.MapFrom(src => src.LocalLanguage))
				.ForMember(dst => dst.TerminalProduct, opt => opt.MapFrom(src => src.Product))
				.ForMember(dst => dst.TerminalOptionsBitmap,
					opt => opt.MapFrom(src => src.TerminalOptionsBitmap)) // automatic cast to type
				.ForMember(dst => dst.TerminalRiskManagementCapability, opt => opt.MapFrom(src => src.RiskManagementCapability))
				.ForMember(dst => dst.TerminalSupplierId, opt => opt.MapFrom(src => src.SupplierId))
				.ForMember(dst => dst.TerminalSupplierName, opt => opt.MapFrom(src => src.SupplierName))
				.ForMember(dst => dst.TerminalTrxFunctionsCapability, opt => opt.MapFrom(src => src.TrxFunctionsCapabilities))
				.ForMember(dst => dst.TerminalType, opt => opt.MapFrom(src => src.Type));

			// Mapping from unversioned representation

			mapperCfg.CreateMap<U.Container.TerminalConfigData, TerminalConfigData>()
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
				.ForMember(dst => dst.ContactlessTerminalCapabilities,
					opt => opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities))
				.ForMember(dst => dst.Capabilities, opt => opt.MapFrom(src => src.TerminalCapabilities))
				.ForMember(dst => dst.CountryCode, opt => opt.MapFrom(src => src.TerminalCountryCode))
				.ForMember(dst => dst.LocalLanguage, opt => opt.MapFrom(src => src.TerminalLocalLanguage))
				.ForMember(dst => dst.Product, opt => opt.MapFrom(src => src.TerminalProduct))
				.ForMember(dst => dst.TerminalOptionsBitmap,
					opt => opt.MapFrom(src => src.TerminalOptionsBitmap)) // automatic cast to byte[]
				.ForMember(dst => dst.RiskManagementCapability, opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
				.ForMember(dst => dst.SupplierId, opt => opt.MapFrom(src => src.TerminalSupplierId))
				.ForMember(dst => dst.SupplierName, opt => opt.MapFrom(src => src.TerminalSupplierName))
				.ForMember(dst => dst.TrxFunctionsCapabilities, opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
				.ForMember(dst => dst.Type, opt => opt.MapFrom(src => src.TerminalType));
		}
	}
}
