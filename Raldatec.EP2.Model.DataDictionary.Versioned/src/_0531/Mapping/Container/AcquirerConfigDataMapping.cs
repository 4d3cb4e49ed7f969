using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    /// <summary>
    /// Registers both directions between the unversioned acquirer configuration and the 0531
    /// container, so a field added to either side must be handled in both maps.
    /// </summary>
    public static class AcquirerConfigDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Only the Format1 keys are sent; the 0531 container has one key per role, so Format2
			// has no target here.
			mapperCfg.CreateMap<AcquirerConfigData, _0531.Container.AcquirerConfigData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore()) // ignored because back pointer
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore()) // ignored because no extensions in object model
				.ForMember(x => x.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat1))
				.ForMember(x => x.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat1))
				;

            // Every destination member without a source in 0531 is ignored explicitly, since
            // AutoMapper configuration validation would otherwise report it as unmapped.
            mapperCfg.CreateMap<_0531.Container.AcquirerConfigData, AcquirerConfigData>()
                .ForMember(dst => dst.AuthPublicKeyFormat1, opt => opt.MapFrom(src => src.AuthPublicKey))
				.ForMember(dst => dst.AuthPublicKeyFormat2, opt => opt.Ignore()) // ignored because semantics changed vs. the type in the EP2 v5.4.5 static data buffer
				.ForMember(dst => dst.DataSubPublicKeyFormat1, opt => opt.MapFrom(src => src.DataSubPublicKey))
				.ForMember(dst => dst.DataSubPublicKeyFormat2, opt => opt.Ignore()) // ignored because semantics changed vs. the type in the EP2 v5.4.5 static data buffer
 				.ForMember(dst => dst.KeyPANReceiptAcquirerIndex, opt => opt.Ignore()) // ignored because not present in EP2 v5.5.0 container type
				.ForMember(dst => dst.KeyPANReceiptDOL, opt => opt.Ignore()) // ignored because not present in EP2 v5.5.0 container type
				.ForMember(dst => dst.KeyPANReceiptDOLIndex, opt => opt.Ignore()) // ignored because not present in EP2 v5.5.0 container type
				.ForMember(dst => dst.StaticKeyPanReceiptIndex , opt => opt.Ignore()) // ignored because not present in EP2 v5.5.0 container type
				.ForMember(dst => dst.StaticKeyPanReceipt, opt => opt.Ignore()) // ignored because not present in EP2 v5.5.0 container type
				.ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListFollowOn, opt => opt.Ignore()) // ignored because not present in EP2 v5.5.0 container type
				.ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListReservation, opt => opt.Ignore()) // ignored because not present in EP2 v5.5.0 container type
				;
		}

	}
}
