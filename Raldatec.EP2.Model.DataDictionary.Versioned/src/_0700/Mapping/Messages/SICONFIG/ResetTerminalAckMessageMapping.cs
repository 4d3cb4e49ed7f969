/*
 * Registers AutoMapper maps between the versioned 0700 reset-terminal acknowledgement message,
 * which keeps its fields in a nested ResetTerminalAck, and the flat unversioned ResetTerminalAck.
 * Reading flattens the nested fields. Writing builds the wrapper and fills its inner object
 * through the third map, so the second map needs the third to be registered too.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalAckMessageMapping
    {
        #region Public Methods
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region EP2

            // Each of the three fields is read from the nested ResetTerminalAck rather than from
            // the wrapper itself.
            mapperCfg.CreateMap<Versioned._0700.Messages.SICONFIG.ResetTerminalAckMessage, Unversioned.Messages.SICONFIG.ResetTerminalAck>()
                     .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                     .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                     .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber));

            // The whole source is mapped into the inner ResetTerminalAck through the next map, and
            // the extension and parent members are left unset.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, Versioned._0700.Messages.SICONFIG.ResetTerminalAckMessage>()
                     .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                     .ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src));

            // The remaining members are filled by matching names with the source.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.ResetTerminalAck, Versioned._0700.Messages.SICONFIG.ResetTerminalAck>()
                     .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                     .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());

            #endregion
        }
        #endregion
    }
}
