/*
 * Registers AutoMapper maps in both directions for the AutomatedAddressVerification container. It
 * takes no date converter, so its data members map by matching name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using System.Diagnostics.CodeAnalysis;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
   [ExcludeFromCodeCoverage]
   public static class AutomatedAddressVerificationMapping
   {
      public static void CreateMap(MapperConfigurationExpression mapperCfg)
      {
         mapperCfg.CreateMap<Unversioned.Container.AutomatedAddressVerification, _0600.Container.AutomatedAddressVerification>()
                  .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                  .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

         // The reverse map relies entirely on name matching. ParentContainer and Ep2Extensions are
         // ignored only when the 0600 type is the destination.
         mapperCfg.CreateMap<_0600.Container.AutomatedAddressVerification, Unversioned.Container.AutomatedAddressVerification>();
      }
   }
}
