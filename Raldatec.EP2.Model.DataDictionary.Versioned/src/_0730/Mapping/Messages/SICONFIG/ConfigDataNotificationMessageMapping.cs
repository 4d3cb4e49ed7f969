/*
 * Registers the AutoMapper maps that convert a 0730 SICONFIG config-data notification between its
 * versioned message wrapper and the flat unversioned ConfigDataNotification. The forward map pulls
 * five members out of the wrapper's nested ConfigDataNotification. The reverse map rebuilds the
 * wrapper by assigning the whole unversioned object to that nested member. That step works only
 * because the last map defines how the unversioned notification becomes the versioned nested type.
 * All three maps are added to the caller's shared configuration expression.
 */
#region using directives

using AutoMapper;
using AutoMapper.Configuration;
using SysX = System;

using AmountX = Raldatec.Common.AmountLibrary;
using UMdl = Raldatec.EP2.Model.DataDictionary.Unversioned;
using VMdl = Raldatec.EP2.Model.DataDictionary.Versioned;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using ConfigDataNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataNotification;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
   #region public static class ConfigDataNotificationMessageMapping

   /// <summary>
   /// Class performing the mapping for ConfigDataNotificationMessage objects.
   /// </summary>
   public static class ConfigDataNotificationMessageMapping
   {
	#region public methods

      /// <summary>
      /// Method that performs the mapping.
      /// </summary>
      /// <param name="mapperCfg">The mapper configuration object.</param>
      public static void CreateMap( MapperConfigurationExpression mapperCfg )
      {
         // Flattening direction: SCId, MessageNumber, TerminalId, TerminalConfigData and
         // AcquirerInitServerData are read from the nested notification rather than the wrapper
         // itself. The two data members are passed as whole objects, so AutoMapper converts them
         // according to whatever it resolves for their types.
         mapperCfg.CreateMap<ConfigDataNotificationMessage, ConfigDataNotification>( )
            .ForMember( dst => dst.SCId,
               opt => opt.MapFrom( src => src.ConfigDataNotification.SCId ) )
            .ForMember( dst => dst.MessageNumber,
               opt => opt.MapFrom( src => src.ConfigDataNotification.MessageNumber ) )
            .ForMember( dst => dst.TerminalConfigData,
               opt => opt.MapFrom( src => src.ConfigDataNotification.TerminalConfigData ) )
            .ForMember( dst => dst.AcquirerInitServerData,
               opt => opt.MapFrom( src => src.ConfigDataNotification.AcquirerInitServerData ) )
            .ForMember( dst => dst.TerminalId,
               opt => opt.MapFrom( src => src.ConfigDataNotification.TerminalId ) );

         //
         // Reversed mapping is mapped to ConfigDataNotificationMessage
         //
         mapperCfg.CreateMap<ConfigDataNotification, ConfigDataNotificationMessage>( )
            .ForMember( dest => dest.ParentContainer,
               opt => opt.Ignore( ) )
            .ForMember( dest => dest.Ep2Extensions,
               opt => opt.Ignore( ) )
            .ForMember( dest => dest.ConfigDataNotification,
               opt => opt.MapFrom( src => src ) );

         // Converts the unversioned notification into the versioned nested type used by the
         // reverse wrapper map. Remaining members match by name, and the mapper leaves
         // ParentContainer and Ep2Extensions unset.
         mapperCfg.CreateMap<ConfigDataNotification, VMdl._0730.Messages.SICONFIG.ConfigDataNotification>( )
            .ForMember( dest => dest.ParentContainer,
               opt => opt.Ignore( ) )
            .ForMember( dest => dest.Ep2Extensions,
               opt => opt.Ignore( ) );
      }

      #endregion
   }

   #endregion

   
}
