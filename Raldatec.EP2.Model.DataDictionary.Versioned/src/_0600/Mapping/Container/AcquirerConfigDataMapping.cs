/*
 * Registers AutoMapper maps in both directions between the unversioned acquirer configuration
 * container and its 0600 form. Going to 0600, the public keys come from their Format1 fields and
 * the single receipt index is wrapped in an array. Coming back, only the Format1 key fields are
 * filled. The Format2 keys, the PAN receipt DOL fields and the certificate data object lists are
 * ignored, so a round trip through 0600 leaves them unset.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class AcquirerConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Only the Format1 public keys reach 0600, and the receipt index becomes a one-element
            // array; the static receipt key is carried across as is.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerConfigData, AcquirerConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat1))
                .ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat1))
                .ForMember(x => x.StaticKeyPanReceipt, opt => opt.MapFrom(y => y.StaticKeyPanReceipt))
                .ForMember(x => x.StaticKeyPanReceiptIndex, opt => opt.MapFrom(y => new[] { y.StaticKeyPanReceiptIndex }));

            mapperCfg.CreateMap<AcquirerConfigData, Unversioned.Container.AcquirerConfigData>()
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
