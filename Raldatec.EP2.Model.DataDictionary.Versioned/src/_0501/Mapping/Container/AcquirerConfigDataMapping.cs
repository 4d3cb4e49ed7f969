/*
 * Registers two AutoMapper maps that convert acquirer configuration data between the unversioned
 * container and the 0501 versioned container, one map for each direction. The versioned side holds
 * single authentication and data-submission public keys, and the unversioned side splits each key
 * into Format1 and Format2 members. CreateMap only adds maps to the given configuration
 * expression, so it has to run before that expression is built into a mapper. Members not named
 * here are matched by AutoMapper's name convention.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class AcquirerConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Unversioned -> Present

            // Each single versioned key is filled from the Format1 member, so any Format2 value in
            // the source is dropped. ParentContainer and Ep2Extensions are not filled from the
            // source and keep whatever value the new object starts with.
            mapperCfg.CreateMap<global::Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerConfigData, _0501.Container.AcquirerConfigData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.AuthPublicKey, opt => opt.MapFrom(y => y.AuthPublicKeyFormat1))
                .ForMember(dst => dst.DataSubPublicKey, opt => opt.MapFrom(y => y.DataSubPublicKeyFormat1));
            
            #endregion
            
            #region Present -> Unversioned
            
            // The reverse map writes each single key back into its Format1 member. Format2, the
            // key-PAN receipt members and both follow-on and reservation certificate data-object
            // lists are ignored, so they keep the default values of a newly created unversioned
            // object.
            mapperCfg.CreateMap<global::Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container.AcquirerConfigData, global::Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerConfigData>()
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
                .ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListReservation, opt => opt.Ignore());
            
            #endregion
        }
    }
}
