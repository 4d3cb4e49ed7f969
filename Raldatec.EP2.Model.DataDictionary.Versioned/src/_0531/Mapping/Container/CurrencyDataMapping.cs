/*
 * Registers four AutoMapper maps for the 0531 currency container. Two map between it and the
 * unversioned currency container, and two map between it and the unversioned currency model, where
 * TrxCurrency and TrxCurrencyExponent pair with CurrencyCode and CurrencyExponent.
 */
using AutoMapper;
using AutoMapper.Configuration;

using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
	public static class CurrencyDataMapping
	{
		/// <summary>
		/// Maps toward the versioned container ignore Ep2Extensions and ParentContainer, so mapping
		/// onto an existing container leaves those untouched. Maps toward unversioned types rely on
		/// same-named members, except for the two renamed currency fields.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			//Versioned CurrencyData --> unversioned CurrencyData
			mapperCfg.CreateMap<VersionedContainer.CurrencyData, UnversionedContainer.CurrencyData>();

			//Unversioned CurrencyData --> versioned CurrencyData
			mapperCfg.CreateMap<UnversionedContainer.CurrencyData, VersionedContainer.CurrencyData>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());

			//Currency --> versioned CurrencyData
			mapperCfg.CreateMap<UnversionedModel.Currency, VersionedContainer.CurrencyData>()
				.ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
				.ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
				.ForMember(dst => dst.TrxCurrency, opt => opt.MapFrom(src => src.CurrencyCode))
				.ForMember(dst => dst.TrxCurrencyExponent, opt => opt.MapFrom(src => src.CurrencyExponent));

			//Versioned CurrencyData --> Currency
			mapperCfg.CreateMap<VersionedContainer.CurrencyData, UnversionedModel.Currency>()
				.ForMember(dst => dst.CurrencyCode, opt => opt.MapFrom(src => src.TrxCurrency))
				.ForMember(dst => dst.CurrencyExponent, opt => opt.MapFrom(src => src.TrxCurrencyExponent));
		}
	}
}
