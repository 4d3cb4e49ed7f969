/*
 * Registers two-way AutoMapper maps between the version 0620 reset-terminal notification message,
 * which holds its data in a nested ResetTerminalNotification, and the unversioned flat
 * ResetTerminalNotification. The first map flattens the payload, the second wraps a flat object
 * back into a message, and the third converts the payload that the second one needs.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using VersionedModel = Raldatec.EP2.Model.DataDictionary.Versioned._0620;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalNotificationMessageMapping 
    {     
        public static void CreateMap(MapperConfigurationExpression mapperCfg) 
        { 
            // Each of the three fields is taken from inside the nested payload rather than from
            // the wrapper.
            mapperCfg.CreateMap<VersionedModel.Messages.SICONFIG.ResetTerminalNotificationMessage, ResetTerminalNotification>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalNotification.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalNotification.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalNotification.MessageNumber));


            // Passing the source itself makes AutoMapper apply the payload map below to fill the
            // nested member.
            mapperCfg.CreateMap<ResetTerminalNotification, VersionedModel.Messages.SICONFIG.ResetTerminalNotificationMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ResetTerminalNotification, opt => opt.MapFrom(src => src));

            // Ignoring these members leaves them unset and keeps them out of AutoMapper's
            // unmapped-member check.
            mapperCfg.CreateMap<ResetTerminalNotification, VersionedModel.Messages.SICONFIG.ResetTerminalNotification>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());

        }
    }
}
