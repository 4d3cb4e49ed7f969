/*
 * Registers two-way AutoMapper maps between the unversioned acquirer configuration container and
 * its 0530 form. The 0530 type has one auth key and one data-sub key, which pair with the
 * unversioned Format1 properties in both directions. Members with no 0530 counterpart are ignored
 * so AutoMapper neither fills them nor reports them as unmapped.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container {
    public static class AcquirerConfigDataMapping {
        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
            // Unversioned to 0530: ParentContainer and Ep2Extensions are not set here, and only
            // the Format1 keys feed the 0530 key properties, so Format2 values are dropped.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerConfigData, _0530.Container.AcquirerConfigData>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat1))
                    .ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat1))
                ;

            // 0530 to unversioned: the Format2 keys, the key-PAN receipt members and both
            // transaction certificate object lists are ignored and keep whatever the destination
            // object already holds.
            mapperCfg.CreateMap<_0530.Container.AcquirerConfigData, Unversioned.Container.AcquirerConfigData>()
                    .ForMember(dst => dst.AuthPublicKeyFormat1, opt => opt.MapFrom(src => src.AuthPublicKey))
                    .ForMember(dst => dst.AuthPublicKeyFormat2, opt => opt.Ignore())
                    .ForMember(dst => dst.DataSubPublicKeyFormat1, opt => opt.MapFrom(src => src.DataSubPublicKey))
                    .ForMember(dst => dst.DataSubPublicKeyFormat2, opt => opt.Ignore())
                    .ForMember(dst => dst.KeyPANReceiptAcquirerIndex, opt => opt.Ignore())
                    .ForMember(dst => dst.KeyPANReceiptDOL, opt => opt.Ignore())
                    .ForMember(dst => dst.KeyPANReceiptDOLIndex, opt => opt.Ignore())
                    .ForMember(dst => dst.StaticKeyPanReceiptIndex, opt => opt.Ignore())
                    .ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
                    .ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListFollowOn, opt => opt.Ignore())
                    .ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListReservation, opt => opt.Ignore())
                ;
        }
    }
}
