/*
 * Registers two AutoMapper maps, one in each direction, between the 0730-versioned
 * TerminalConfigData container and the unversioned domain TerminalConfigData. Most members carry
 * the same data under different names, often a "Terminal" or "SetOf" prefix, so each pair is wired
 * explicitly. PmsId is the only member that passes through a converter, PmsIdConverter, in both
 * directions.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class TerminalConfigDataMapping
    {
        /// <summary>
        /// Both maps go onto the same expression, so they take effect only once a
        /// MapperConfiguration is built from it after this call.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Maps versioned to domain. StaticKeyPanReceipt is ignored, so the map never writes it
            // and it keeps whatever the destination already holds. Members not listed here fall
            // back to AutoMapper's same-name matching. The map has no entry for ParentContainer.
            mapperCfg.CreateMap<_0730.Container.TerminalConfigData, Unversioned.Container.TerminalConfigData>()
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
                .ForMember(dst => dst.StaticKeyPanReceipt, opt => { opt.Ignore(); })
                .ForMember(dst => dst.SetOfContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.ContactlessTerminalCapabilities))
                .ForMember(dst => dst.TerminalCapabilities, opt => opt.MapFrom(src => src.Capabilities))
                .ForMember(dst => dst.TerminalCountryCode, opt => opt.MapFrom(src => src.CountryCode))
                .ForMember(dst => dst.TerminalLocalLanguage, opt => opt.MapFrom(src => src.LocalLanguage))
                .ForMember(dst => dst.TerminalProduct, opt => opt.MapFrom(src => src.Product))
                .ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.MapFrom(src => src.TerminalOptionsBitmap))
                .ForMember(dst => dst.TerminalRiskManagementCapability, opt => opt.MapFrom(src => src.RiskManagementCapability))
                .ForMember(dst => dst.TerminalSupplierId, opt => opt.MapFrom(src => src.SupplierId))
                .ForMember(dst => dst.TerminalSupplierName, opt => opt.MapFrom(src => src.SupplierName))
                .ForMember(dst => dst.TerminalTrxFunctionsCapability, opt => opt.MapFrom(src => src.TrxFunctionsCapabilities))
                .ForMember(dst => dst.TerminalType, opt => opt.MapFrom(src => src.Type))
                ;

            // Maps domain to versioned. ParentContainer is ignored, so a mapped container is not
            // linked to any parent by the map itself. TerminalOptionsBitmap has the same name on
            // both sides, yet it is still mapped explicitly, as it is in the other map.
            mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, _0730.Container.TerminalConfigData>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities))
                .ForMember(dst => dst.Capabilities, opt => opt.MapFrom(src => src.TerminalCapabilities))
                .ForMember(dst => dst.CountryCode, opt => opt.MapFrom(src => src.TerminalCountryCode))
                .ForMember(dst => dst.LocalLanguage, opt => opt.MapFrom(src => src.TerminalLocalLanguage))
                .ForMember(dst => dst.Product, opt => opt.MapFrom(src => src.TerminalProduct))
                .ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.MapFrom(src => src.TerminalOptionsBitmap))
                .ForMember(dst => dst.RiskManagementCapability, opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
                .ForMember(dst => dst.SupplierId, opt => opt.MapFrom(src => src.TerminalSupplierId))
                .ForMember(dst => dst.SupplierName, opt => opt.MapFrom(src => src.TerminalSupplierName))
                .ForMember(dst => dst.TrxFunctionsCapabilities, opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
                .ForMember(dst => dst.Type, opt => opt.MapFrom(src => src.TerminalType))
                ;
        }
    }
}
