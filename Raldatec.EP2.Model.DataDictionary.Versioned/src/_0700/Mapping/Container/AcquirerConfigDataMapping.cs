/*
 * Registers AutoMapper maps both ways between the unversioned and the 0700 versioned
 * AcquirerConfigData container, so one configuration can convert in either direction. Going to the
 * versioned form, the format-2 public keys fill the versioned key members and each single-byte
 * receipt index becomes a one-element byte array. Going back, each array gives up its first byte,
 * and format-1 keys, static receipt keys and both certificate data object lists are not assigned.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0700;
    public static class AcquirerConfigDataMapping
    {
        /// <summary>
        /// Ignored members are not copied and are not reported as unmapped when the configuration
        /// is validated. For example, an unversioned KeyPANReceiptAcquirerIndex of 5 maps to
        /// KeyPanReceiptIndex {5}, and a versioned array {5, 7} maps back to 5, so any extra bytes
        /// are lost. An empty array maps back to 0 through FirstOrDefault. KeyPanReceiptTerminal,
        /// ParentContainer and Ep2Extensions keep whatever value the versioned destination already
        /// holds.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Map from unversioned to versioned. 
            
            mapperCfg.CreateMap<Unversioned.Container.AcquirerConfigData, Versioned.Container.AcquirerConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat2))
                .ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat2))
                .ForMember(x => x.KeyPANReceiptDOLIndex, opt => opt.MapFrom(y => new byte[] { y.KeyPANReceiptDOLIndex }))
                .ForMember(x => x.KeyPanReceiptIndex, opt => opt.MapFrom(y => new byte[] {y.KeyPANReceiptAcquirerIndex}))
                .ForMember(x => x.KeyPanReceiptTerminal, opt => opt.Ignore())
                
                ;

            // Map from versioned to unversioned.
            mapperCfg.CreateMap<Versioned.Container.AcquirerConfigData, Unversioned.Container.AcquirerConfigData>()
                .ForMember(dst => dst.AuthPublicKeyFormat1, opt => opt.Ignore())
                .ForMember(dst => dst.AuthPublicKeyFormat2, opt => opt.MapFrom(src => src.AuthPublicKey))
                .ForMember(dst => dst.DataSubPublicKeyFormat1, opt => opt.Ignore())
                .ForMember(dst => dst.DataSubPublicKeyFormat2, opt => opt.MapFrom(src => src.DataSubPublicKey))
                .ForMember(dst => dst.KeyPANReceiptAcquirerIndex, opt => opt.MapFrom(src => src.KeyPanReceiptIndex.FirstOrDefault()))
                .ForMember(dst => dst.KeyPANReceiptDOLIndex, opt => opt.MapFrom(src => src.KeyPANReceiptDOLIndex.FirstOrDefault()))
                .ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
                .ForMember(dst => dst.StaticKeyPanReceiptIndex, opt => opt.Ignore())
                .ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListFollowOn, opt => opt.Ignore())
                .ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListReservation, opt => opt.Ignore())
                ;
        }
    }
}
