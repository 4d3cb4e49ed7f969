/*
 * Registers AutoMapper maps in both directions between the unversioned and the 0720 versioned
 * AcquirerConfigData containers. The versioned side stores the receipt key indexes as byte arrays
 * and the unversioned side as single bytes, so each direction wraps or unwraps them. Public keys
 * map only to and from the Format2 members.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    /// <summary>
    /// Mapping Profile for  <see cref="Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.AcquirerConfigData"/>
    /// </summary>
    public static class AcquirerConfigDataMapping
    {
        /// <summary>
        /// Adds both maps to the caller's configuration expression, so this must run before that
        /// configuration is built. ParentContainer, Ep2Extensions and KeyPanReceiptTerminal are
        /// ignored and keep their defaults. Each index byte becomes a one-element array, so 7
        /// becomes { 7 }.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // from unversioned to versioned
            mapperCfg.CreateMap<Unversioned.Container.AcquirerConfigData, Versioned._0720.Container.AcquirerConfigData>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat2))
                .ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat2))
                .ForMember(x => x.KeyPANReceiptDOLIndex, opt => opt.MapFrom(y => new byte[] { y.KeyPANReceiptDOLIndex }))
                .ForMember(x => x.KeyPanReceiptIndex, opt => opt.MapFrom(y => new byte[] { y.KeyPANReceiptAcquirerIndex }))
                .ForMember(x => x.KeyPanReceiptTerminal, opt => { opt.Ignore(); })
                ;

            // FirstOrDefault keeps only the first element of each index array. For example, { 5, 9
            // } maps to 5 and the 9 is dropped, and an empty array yields 0. Format1 keys and the
            // static receipt members are ignored and keep their defaults.
            mapperCfg.CreateMap<Versioned._0720.Container.AcquirerConfigData, Unversioned.Container.AcquirerConfigData>()
                .ForMember(dst => dst.AuthPublicKeyFormat1, opt => { opt.Ignore(); })
                .ForMember(dst => dst.AuthPublicKeyFormat2, opt => opt.MapFrom(src => src.AuthPublicKey))
                .ForMember(dst => dst.DataSubPublicKeyFormat1, opt => { opt.Ignore(); })
                .ForMember(dst => dst.DataSubPublicKeyFormat2, opt => opt.MapFrom(src => src.DataSubPublicKey))
                .ForMember(dst => dst.KeyPANReceiptAcquirerIndex, opt => opt.MapFrom(src => src.KeyPanReceiptIndex.FirstOrDefault()))
                .ForMember(dst => dst.KeyPANReceiptDOLIndex, opt => opt.MapFrom(src => src.KeyPANReceiptDOLIndex.FirstOrDefault()))
                .ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore())
                .ForMember(dst => dst.StaticKeyPanReceiptIndex, opt => { opt.Ignore(); })
                ;
        }
    }
}
