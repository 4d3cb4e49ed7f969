/*
 * Registers AutoMapper maps in both directions between the unversioned AcquirerConfigData and its
 * _0630 versioned container on a caller-supplied MapperConfigurationExpression. The maps take
 * effect only once a mapper is built from that configuration. Public key fields are renamed across
 * the two shapes, and the receipt key index changes between a single byte and a byte array.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class AcquirerConfigDataMapping
    {
        /// <summary>
        /// Unversioned to versioned ignores ParentContainer and Ep2Extensions, so the mapper leaves
        /// them for other code to set, and wraps the index byte in a one-element array. Versioned
        /// to unversioned takes the first byte of that array: { 5 } gives 5, an empty array gives
        /// 0, and any later bytes are dropped. Unversioned members with no _0630 source, such as
        /// the Format1 keys and the DOL fields, are ignored and keep whatever value the destination
        /// already holds.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // unversioned to versioned
            mapperCfg.CreateMap<AcquirerConfigData, Versioned._0630.Container.AcquirerConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat2))
                .ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat2))
                .ForMember(x => x.StaticKeyPanReceipt, opt => opt.MapFrom(y => y.StaticKeyPanReceipt))
                .ForMember(x => x.StaticKeyPanReceiptIndex, opt => opt.MapFrom(y => new byte[] { y.StaticKeyPanReceiptIndex }));


            // versioned to unversioned
            mapperCfg.CreateMap<Versioned._0630.Container.AcquirerConfigData, AcquirerConfigData>()
                .ForMember(dst => dst.AuthPublicKeyFormat1, opt => opt.Ignore())
                .ForMember(dst => dst.AuthPublicKeyFormat2, opt => opt.MapFrom(src => src.AuthPublicKey))
                .ForMember(dst => dst.DataSubPublicKeyFormat1, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubPublicKeyFormat2, opt => opt.MapFrom(src => src.DataSubPublicKey))
                .ForMember(dst => dst.KeyPANReceiptAcquirerIndex, opt => opt.Ignore())
                .ForMember(dst => dst.KeyPANReceiptDOL, opt => opt.Ignore())
                .ForMember(dst => dst.KeyPANReceiptDOLIndex, opt => opt.Ignore())
                .ForMember(dst => dst.StaticKeyPanReceipt, 
                    opt => opt.MapFrom(src => src.StaticKeyPanReceipt))
                .ForMember(dst => dst.StaticKeyPanReceiptIndex, 
                    opt => opt.MapFrom(src => src.StaticKeyPanReceiptIndex.FirstOrDefault()))
                .ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListFollowOn, opt => opt.Ignore())
                .ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListReservation, opt => opt.Ignore());
        }
    }
}
