/*
 * Registers a one-way map that builds the 0600 AdminDataStatus from the Unversioned AdminData,
 * converting both dates with Ep2DateConverter.Convert.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
   [ExcludeFromCodeCoverage]
   public static class AdminDataStatusMapping
   {
      public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
      {
         mapperCfg.CreateMap<Unversioned.Container.AdminData, _0600.Container.AdminDataStatus>()
                  .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                  .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                  .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
                  .ForMember(x => x.DataLastChangeDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)))
                  .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.MerchantId));
      }
   }
}
