/*
 * Registers AutoMapper maps in both directions between the unversioned acquirer configuration
 * container and its 0710 form. Public keys carry over only through the Format2 members, and the
 * two receipt index bytes are wrapped into or unwrapped from byte arrays.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class AcquirerConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Parent container, extensions and KeyPanReceiptTerminal are ignored, so the mapper
            // leaves them unset on the 0710 object.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerConfigData, _0710.Container.AcquirerConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(x => x.AuthPublicKeyFormat2))
                .ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(x => x.DataSubPublicKeyFormat2))
                .ForMember(x => x.KeyPANReceiptDOLIndex, opt => opt.MapFrom(y => new byte[] { y.KeyPANReceiptDOLIndex }))
                .ForMember(x => x.KeyPanReceiptIndex, opt => opt.MapFrom(y => new byte[] { y.KeyPANReceiptAcquirerIndex }))
                .ForMember(x => x.KeyPanReceiptTerminal, opt => opt.Ignore());

            // Going back, Format1 keys and the static receipt members are ignored, so only Format2
            // keys survive a round trip.
            mapperCfg.CreateMap<_0710.Container.AcquirerConfigData, Unversioned.Container.AcquirerConfigData>()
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
