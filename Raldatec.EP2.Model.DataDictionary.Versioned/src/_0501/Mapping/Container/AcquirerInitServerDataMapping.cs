/*
 * Registers AutoMapper maps in both directions between the 0501 versioned and the unversioned
 * acquirer init server data. The caller supplies an Ep2DateConverter that both maps use for date
 * members, so the same converter governs the format in each direction. The versioned InitPublicKey
 * corresponds to the unversioned Format1 init key. The two directions are not symmetric, because
 * one date survives only the versioned-to-unversioned path.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class AcquirerInitServerDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            #region Present -> Unversioned

            // ConvertToDateTimeOffset produces the unversioned DateTimeOffset values for both
            // dates. AcquirerInitPublicKeyFormat2 is ignored, so only the Format1 key is set.
            mapperCfg.CreateMap<global::Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container.AcquirerInitServerData, global::Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerInitServerData>()
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
                .ForMember(dst => dst.AcquirerInitPublicKeyFormat1, opt => opt.MapFrom(src => src.InitPublicKey))
                .ForMember(dst => dst.AcquirerInitPublicKeyFormat2, opt => opt.Ignore())
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

            #endregion
            
            #region Unversioned -> Present
            
            // DataLastChangeDate is ignored in this direction, so a round trip through the
            // unversioned model loses it. ConfigurationActivationDate goes back through the
            // converter's Convert method.
            mapperCfg.CreateMap<global::Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerInitServerData, global::Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container.AcquirerInitServerData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.Ignore())
                .ForMember(dst => dst.InitPublicKey, opt => opt.MapFrom(src => src.AcquirerInitPublicKeyFormat1))
                .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)));
            #endregion
        }
    }
}
