/*
 * Registers two AutoMapper maps between the unversioned AcquirerConfigData and the 0730 versioned
 * container, so conversion works in both directions once the caller builds a mapper from this
 * configuration. Public keys travel only through the Format2 fields, and the two receipt index
 * values become one-element arrays going to the versioned side.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2Container = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class AcquirerConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Ignored members such as ParentContainer, Ep2Extensions and
            // KeyPanReceiptTerminalBlock are left unset by this map and must be filled elsewhere
            // if needed.
            mapperCfg.CreateMap<AcquirerConfigData, Ep2Container.AcquirerConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat2))
                .ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat2))
                .ForMember(x => x.KeyPANReceiptDOLIndex, opt => opt.MapFrom(y => new[] { y.KeyPANReceiptDOLIndex }))
                .ForMember(x => x.KeyPanReceiptIndex, opt => opt.MapFrom(y => new[] { y.KeyPANReceiptAcquirerIndex }))
                .ForMember(x => x.KeyPanReceiptTerminalBlock, opt => opt.Ignore());

            // Only the first array element survives the return trip: a KeyPanReceiptIndex of [5,
            // 7] maps to 5, and mapping back gives [5]. An empty array yields the element type's
            // default.
            mapperCfg.CreateMap<Ep2Container.AcquirerConfigData, AcquirerConfigData>()
                .ForMember(dst => dst.AuthPublicKeyFormat1, opt => opt.Ignore())
                .ForMember(dst => dst.AuthPublicKeyFormat2, opt => opt.MapFrom(src => src.AuthPublicKey))
                .ForMember(dst => dst.DataSubPublicKeyFormat1, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubPublicKeyFormat2, opt => opt.MapFrom(src => src.DataSubPublicKey))
                .ForMember(dst => dst.KeyPANReceiptAcquirerIndex, opt => opt.MapFrom(src => src.KeyPanReceiptIndex.FirstOrDefault()))
                .ForMember(dst => dst.KeyPANReceiptDOLIndex, opt => opt.MapFrom(src => src.KeyPANReceiptDOLIndex.FirstOrDefault()))
                .ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
                .ForMember(dst => dst.StaticKeyPanReceiptIndex, opt => opt.Ignore());
        }
    }
}
