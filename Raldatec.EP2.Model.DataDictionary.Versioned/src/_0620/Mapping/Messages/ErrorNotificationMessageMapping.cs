/*
 * Registers a one-way AutoMapper map that flattens the 0620 versioned error notification message,
 * which holds its fields in an inner ErrorNotification object, into the unversioned
 * ErrorNotification model.
 */
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages
{
    public static class ErrorNotificationMessageMapping
    {
		/// <summary>
		/// Adds only the versioned-to-unversioned direction to the shared configuration expression,
		/// so it must run before that configuration is used to build a mapper.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every mapped member is read from the inner object, ErrorCode is cast to the
            // ErrorCode type, and MessageNumber is ignored so the map does not set it.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.ErrorNotificationMessage, ErrorNotification>()
            .ForMember(dst => dst.AcquirerId
                , opt => { opt.MapFrom(src => src.ErrorNotification.AcquirerId); })
            .ForMember(dst => dst.ErrorCode
                , opt => { opt.MapFrom(src => (ErrorCode)src.ErrorNotification.ErrorCode); })
            .ForMember(dst => dst.MerchantId
                , opt => { opt.MapFrom(src => src.ErrorNotification.MerchantId); })
            .ForMember(dst => dst.PmsId
                , opt => { opt.MapFrom(src => src.ErrorNotification.PmsId); })
            .ForMember(dst => dst.PosId
                , opt => { opt.MapFrom(src => src.ErrorNotification.PosId); })
            .ForMember(dst => dst.SCId
                , opt => { opt.MapFrom(src => src.ErrorNotification.SCId); })
            .ForMember(dst => dst.TerminalId
                , opt => { opt.MapFrom(src => src.ErrorNotification.TerminalId); })
            .ForMember(dst => dst.MessageNumber
                , opt => { opt.Ignore(); });

        }

    }
}
