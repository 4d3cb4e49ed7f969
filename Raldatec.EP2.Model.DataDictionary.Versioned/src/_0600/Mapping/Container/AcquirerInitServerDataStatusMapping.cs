/*
 * Registers a one-way map that builds the 0600 AcquirerInitServerDataStatus from the Unversioned
 * AcquirerInitServerData. No reverse map is registered here.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
   [ExcludeFromCodeCoverage]
   public static class AcquirerInitServerDataStatusMapping
   {
      public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
      {
         // ParentContainer, Ep2Extensions and DataLastChangeDate stay unset. Only the activation
         // date needs the converter, and the other members map by matching name.
         mapperCfg.CreateMap<Unversioned.Container.AcquirerInitServerData, _0600.Container.AcquirerInitServerDataStatus>()
                  .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                  .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                  .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
                  .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));
      }
   }
}
