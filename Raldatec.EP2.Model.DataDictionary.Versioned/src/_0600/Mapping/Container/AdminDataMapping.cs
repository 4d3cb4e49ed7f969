/*
 * Registers AutoMapper maps in both directions between the 0600 and Unversioned AdminData
 * containers. Both date members go through Ep2DateConverter. Reading 0600 data uses
 * ConvertToDateTimeOffset and writing it uses Convert, so both dates are carried across in each
 * direction.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
   [ExcludeFromCodeCoverage]
   public static class AdminDataMapping
   {
      public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
      {
         mapperCfg.CreateMap<_0600.Container.AdminData, Unversioned.Container.AdminData>()
                  .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))
                  .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

         // ParentContainer and Ep2Extensions are ignored, so a 0600 object produced by this map
         // has no parent link or extensions until the caller sets them.
         mapperCfg.CreateMap<Unversioned.Container.AdminData, _0600.Container.AdminData>()
                  .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                  .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                  .ForMember(dst => dst.ConfigurationActivationDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)))
                  .ForMember(dst => dst.DataLastChangeDate, opt => opt.MapFrom(src => ep2DateConverter.Convert(src.DataLastChangeDate)));
      }
   }
}
