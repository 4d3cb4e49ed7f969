/*
 * Registers the two AutoMapper maps that convert acquirer configuration data between the
 * unversioned container model and its 5.2.0 versioned form. The versioned side has a single public
 * key member for each key, so each direction pairs it with the unversioned Format1 member and
 * leaves Format2 out. CreateMap must run on the expression before a mapper configuration is built
 * from it, or neither map exists.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    /// <summary>
    /// Mapping class for Acquirer Container: 5.2.0
    /// </summary>
    public static class AcquirerConfigDataMapping
    {
        /// <summary>
        /// Defines the FROM(Unversioned) and TO(Versioned) mappings.
        /// </summary>
        /// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/>.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region CONFIGURATION DATA

            // Unversioned to 5.2.0: ParentContainer and Ep2Extensions get no value from the source
            // and stay as the new versioned object sets them. Format2 keys are never read, so only
            // the Format1 keys reach the versioned AuthPublicKey and DataSubPublicKey.
            mapperCfg.CreateMap<AcquirerConfigData, Versioned._0520.Container.AcquirerConfigData>()
                .ForMember(
                    x => x.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    x => x.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(
                    x => x.AuthPublicKey,
                    opt => opt.MapFrom(y => y.AuthPublicKeyFormat1)
                )
                .ForMember(
                    x => x.DataSubPublicKey,
                    opt => opt.MapFrom(y => y.DataSubPublicKeyFormat1)
                );

            // 5.2.0 to unversioned: the versioned keys fill the Format1 members. The Format2 keys,
            // the PAN receipt key members and both transaction certificate DOL lists are ignored
            // and keep their default values. Ignoring them also keeps AutoMapper's configuration
            // validation from reporting them as unmapped. A round trip from unversioned through
            // 5.2.0 and back therefore drops all of these members.
            mapperCfg.CreateMap<Versioned._0520.Container.AcquirerConfigData, AcquirerConfigData>()
                .ForMember(
                    dst => dst.AuthPublicKeyFormat1,
                    opt => opt.MapFrom(src => src.AuthPublicKey)
                )
                .ForMember(
                    dst => dst.AuthPublicKeyFormat2,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dst => dst.DataSubPublicKeyFormat1,
                    opt => opt.MapFrom(src => src.DataSubPublicKey)
                )
                .ForMember(
                    dst => dst.DataSubPublicKeyFormat2,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dst => dst.KeyPANReceiptAcquirerIndex,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.KeyPANReceiptDOL,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.KeyPANReceiptDOLIndex,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.StaticKeyPanReceiptIndex,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.StaticKeyPanReceipt,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.AcquirerTransactionCertificateDataObjectListFollowOn,
                    opt => opt.Ignore())
                .ForMember(
                    dst => dst.AcquirerTransactionCertificateDataObjectListReservation,
                    opt => opt.Ignore());

            #endregion
        }
    }
}
