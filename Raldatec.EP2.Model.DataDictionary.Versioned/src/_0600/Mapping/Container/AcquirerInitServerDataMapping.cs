/*
 * Registers AutoMapper maps in both directions between the 0600 and Unversioned
 * AcquirerInitServerData containers, and sends the date members through the supplied
 * Ep2DateConverter. InitPublicKey pairs with AcquirerInitPublicKeyFormat1.
 * AcquirerInitPublicKeyFormat2 has no 0600 source, so it is ignored. Members not named here are
 * matched by AutoMapper's name convention.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
   [ExcludeFromCodeCoverage]
   public static class AcquirerInitServerDataMapping
   {
      public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
      {
         mapperCfg.CreateMap<_0600.Container.AcquirerInitServerData, Unversioned.Container.AcquirerInitServerData>()
                  .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.ConvertToDateTimeOffset(y.ConfigurationActivationDate)))
                  .ForMember(x => x.AcquirerInitPublicKeyFormat1, opt => opt.MapFrom(y => y.InitPublicKey))
                  .ForMember(x => x.AcquirerInitPublicKeyFormat2, opt => opt.Ignore())
                  .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

         // The forward map reads DataLastChangeDate, but this map ignores it, so converting an
         // unversioned object back to 0600 leaves that date unset. ParentContainer and
         // Ep2Extensions are left unset as well.
         mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, _0600.Container.AcquirerInitServerData>()
                  .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                  .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                  .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
                  .ForMember(x => x.InitPublicKey, opt => opt.MapFrom(y => y.AcquirerInitPublicKeyFormat1))
                  .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
      }
   }
}
