/*
 * Registers two AutoMapper maps, one in each direction, between the unversioned acquirer
 * configuration container and its 0610 counterpart. The unversioned side splits the auth and
 * data-sub public keys into Format1 and Format2 and carries extra fields. The 0610 side holds a
 * single key of each kind and an array of receipt key indexes. CreateMap has to be called on the
 * configuration before a mapper is built from it.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    using System.Linq;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.Security;
    using AutoMapper;
    using AutoMapper.Configuration;
    using ConfigData=Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerConfigData;
    using V610 = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

    public static class AcquirerConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Only the Format1 public keys are carried into 0610, and the single receipt key index
            // is wrapped in a one-element array. The StaticKeyPanReceipt is carried across as is.
            mapperCfg.CreateMap<ConfigData, V610.AcquirerConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat1))
                .ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat1))
                .ForMember(x => x.StaticKeyPanReceipt, opt => opt.MapFrom(y => y.StaticKeyPanReceipt))
                .ForMember(x => x.StaticKeyPanReceiptIndex, opt => opt.MapFrom(y => new[] { y.StaticKeyPanReceiptIndex }));

            // In the reverse direction, the Format2 keys, the key PAN receipt DOL fields and both
            // acquirer transaction certificate data object lists have no 0610 source and are
            // ignored, so they keep their defaults. Only the first receipt key index survives: for
            // example, an index array of {3, 7} maps to 3, and an empty array maps to the element
            // type's default through FirstOrDefault.
            mapperCfg.CreateMap<V610.AcquirerConfigData, ConfigData>()
                .ForMember(dst => dst.AuthPublicKeyFormat1, opt => opt.MapFrom(src => src.AuthPublicKey))
                .ForMember(dst => dst.AuthPublicKeyFormat2, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubPublicKeyFormat1, opt => opt.MapFrom(src => src.DataSubPublicKey))
                .ForMember(dst => dst.DataSubPublicKeyFormat2, opt => opt.Ignore())
                .ForMember(dst => dst.KeyPANReceiptAcquirerIndex, opt => opt.Ignore())
                .ForMember(dst => dst.KeyPANReceiptDOL, opt => opt.Ignore())
                .ForMember(dst => dst.KeyPANReceiptDOLIndex, opt => opt.Ignore())
                .ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.MapFrom(src => src.StaticKeyPanReceipt))
                .ForMember(dst => dst.StaticKeyPanReceiptIndex, opt => opt.MapFrom(src => src.StaticKeyPanReceiptIndex.FirstOrDefault()))
                .ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListFollowOn, opt => opt.Ignore())
                .ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListReservation, opt => opt.Ignore());
        }
    }
}
