/*
 * Registers AutoMapper maps in both directions between the unversioned acquirer configuration
 * container and its 0620 counterpart. Going into 0620, the ParentContainer and Ep2Extensions links
 * are ignored, so this map does not fill them. Going back, the Format2 keys, the PAN receipt DOL
 * fields and both certificate data object lists are ignored, so they are not filled from the 0620
 * object. The maps are added to the passed configuration and are used only once that configuration
 * is built.
 */
using System.Linq;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class AcquirerConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Renames the Format1 public keys to this version's key names and wraps the single
            // index byte in a one-element array, so index 5 becomes { 5 }. StaticKeyPanReceipt is
            // carried across as is.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerConfigData, Versioned._0620.Container.AcquirerConfigData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat1))
				.ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat1))
				.ForMember(x => x.StaticKeyPanReceipt, opt => opt.MapFrom(y => y.StaticKeyPanReceipt))
				.ForMember(x => x.StaticKeyPanReceiptIndex, opt => opt.MapFrom(y => new byte[] { y.StaticKeyPanReceiptIndex }))
				;

            // Reverse map: the Format1 keys get their values back from the 0620 key names, and the
            // index array shrinks to one byte through FirstOrDefault. For example, { 5, 9 } yields
            // 5, and an empty array yields 0.
            mapperCfg.CreateMap<Versioned._0620.Container.AcquirerConfigData, Unversioned.Container.AcquirerConfigData>()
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
				.ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListReservation, opt => opt.Ignore())
				;
        }
	}
}
