/*
 * Registers AutoMapper maps in both directions between the 0531 versioned AcquirerInitServerData
 * and the unversioned one. The caller passes in an Ep2DateConverter, which converts dates to
 * DateTimeOffset in one direction and back in the other. The MapFrom lambdas capture this
 * converter, so it runs each time an object is mapped, not only when the map is registered. The
 * init public key moves between InitPublicKey and AcquirerInitPublicKeyFormat1.
 */
using UnversionedAcquirerInitServerData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerInitServerData;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class AcquirerInitServerDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Both date members go through ConvertToDateTimeOffset, so any failure in that
            // converter surfaces while mapping, not while configuring.
            mapperCfg.CreateMap<AcquirerInitServerData, UnversionedAcquirerInitServerData>()
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.ConvertToDateTimeOffset(y.ConfigurationActivationDate)))
                .ForMember(x => x.AcquirerInitPublicKeyFormat1, opt => opt.MapFrom(y => y.InitPublicKey))
                .ForMember(x => x.AcquirerInitPublicKeyFormat2, opt => opt.Ignore()) // ignored because semantics changed vs. the type in the EP2 v5.4.5 static data buffer (is now always the key)
                .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)))
                ;

            // DataLastChangeDate is ignored here, so this map leaves it untouched, while
            // ConfigurationActivationDate is converted back with Convert.
            mapperCfg.CreateMap<UnversionedAcquirerInitServerData, AcquirerInitServerData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore()) // ignored because back pointer
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore()) // ignored because no extensions in object model
 				.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
				.ForMember(x => x.InitPublicKey, opt => opt.MapFrom(y => y.AcquirerInitPublicKeyFormat1))
				.ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
				;
		}
    }
}
