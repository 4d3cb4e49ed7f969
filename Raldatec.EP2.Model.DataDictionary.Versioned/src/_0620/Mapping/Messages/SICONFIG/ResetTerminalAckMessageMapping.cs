/*
 * Registers two-way AutoMapper maps between the version 0620 reset-terminal acknowledgement
 * message, which holds its fields in a nested ResetTerminalAck, and the unversioned flat
 * ResetTerminalAck. Reading flattens the nested fields, and writing rebuilds the wrapper through
 * the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using VersionedModel = Raldatec.EP2.Model.DataDictionary.Versioned._0620;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalAckMessageMapping 
    {     
        public static void CreateMap(MapperConfigurationExpression mapperCfg) 
        { 
             // SCId, TerminalId and MessageNumber are each read from the nested payload.
             mapperCfg.CreateMap<VersionedModel.Messages.SICONFIG.ResetTerminalAckMessage, ResetTerminalAck>()
                 .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                 .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                 .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber));


             // The whole flat source becomes the nested payload, while extensions and parent
             // container stay unset.
             mapperCfg.CreateMap<ResetTerminalAck, VersionedModel.Messages.SICONFIG.ResetTerminalAckMessage>()
                 .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())            
                 .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                 .ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src));

            // Converts the payload for the mapping above, matching the remaining members by name.
            mapperCfg.CreateMap<ResetTerminalAck, VersionedModel.Messages.SICONFIG.ResetTerminalAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
