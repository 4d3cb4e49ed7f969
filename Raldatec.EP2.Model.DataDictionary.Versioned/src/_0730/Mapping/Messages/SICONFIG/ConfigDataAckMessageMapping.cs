/*
 * Registers the AutoMapper maps that convert a 0730 SICONFIG config-data acknowledgement between
 * its versioned message wrapper and the flat unversioned ConfigDataAck. Going from the wrapper,
 * fields are read from its nested ConfigDataAck. Going back, the whole unversioned object becomes
 * that nested member, and the third map does the actual conversion.
 */
#region using directives

using AutoMapper;
using AutoMapper.Configuration;
using SysX = System;

using VMdl = Raldatec.EP2.Model.DataDictionary.Versioned;

using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using ConfigDataAck = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.SICONFIG
{
   #region public static class ConfigDataAckMessageMapping

   /// <summary>
   /// Class performing the mapping for ConfigDataAckMessage objects.
   /// </summary>
   public static class ConfigDataAckMessageMapping
   {
      #region public methods

      /// <summary>
      /// Method that performs the mapping.
      /// </summary>
      /// <param name="mapperCfg">The mapper configuration object.</param>
      public static void CreateMap( MapperConfigurationExpression mapperCfg )
      {
         // Flattening direction: each field is read one level down, so a wrapper whose nested ack
         // has TerminalId 42 yields an unversioned ConfigDataAck with TerminalId 42.
         mapperCfg.CreateMap<ConfigDataAckMessage, ConfigDataAck>( )
            .ForMember( dest => dest.SCId,
               opt => opt.MapFrom( src => src.ConfigDataAck.SCId ) )
            .ForMember( dest => dest.TerminalId,
               opt => opt.MapFrom( src => src.ConfigDataAck.TerminalId ) )
            .ForMember( dest => dest.MessageNumber,
               opt => opt.MapFrom( src => src.ConfigDataAck.MessageNumber ) );

         //
         // Reversed mapping are mapped to ConfigDataAckMessage
         //
         mapperCfg.CreateMap<ConfigDataAck, ConfigDataAckMessage>( )
            .ForMember( dst => dst.Ep2Extensions,
               opt => opt.Ignore( ) )
            .ForMember( dst => dst.ParentContainer,
               opt => opt.Ignore( ) )
            .ForMember( dst => dst.ConfigDataAck,
               opt => opt.MapFrom( src => src ) );

         // Supplies the conversion behind the reverse map's MapFrom(src => src). Other members
         // match by name, and the mapper leaves the extension and parent-container paths unset.
         mapperCfg.CreateMap<ConfigDataAck, VMdl._0730.Messages.SICONFIG.ConfigDataAck>( )
            .ForPath( dst => dst.Ep2Extensions,
               opt => opt.Ignore( ) )
            .ForPath( dst => dst.ParentContainer,
               opt => opt.Ignore( ) );
      }

      #endregion

   }

   #endregion
}
