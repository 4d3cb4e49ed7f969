/*
 * Registers two-way AutoMapper maps between the 0530 and unversioned acquirer init server
 * containers. The caller's Ep2DateConverter turns dates into DateTimeOffset values on the way in
 * and back with Convert on the way out. The single 0530 init public key pairs with the unversioned
 * Format1 key.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container {
    public static class AcquirerInitServerDataMapping {

        /// <summary>
        /// ep2DateConverter is captured by the MapFrom lambdas, so this instance does the date
        /// conversion each time these maps run.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter) {
            // AcquirerInitPublicKeyFormat2 is ignored because the 0530 type has only the one init
            // key.
            mapperCfg.CreateMap<_0530.Container.AcquirerInitServerData, Unversioned.Container.AcquirerInitServerData>()
                    .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.ConvertToDateTimeOffset(y.ConfigurationActivationDate)))
                    .ForMember(x => x.AcquirerInitPublicKeyFormat1, opt => opt.MapFrom(y => y.InitPublicKey))
                    .ForMember(x => x.AcquirerInitPublicKeyFormat2, opt => opt.Ignore())
                    .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)))
                ;

            // DataLastChangeDate is ignored in this direction, so a 0530 to unversioned to 0530
            // round trip does not carry it through.
            mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, _0530.Container.AcquirerInitServerData>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
                    .ForMember(x => x.InitPublicKey,  opt => opt.MapFrom(y => y.AcquirerInitPublicKeyFormat1))
                    .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
                ;
        }
    }
}
