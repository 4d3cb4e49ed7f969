/*
 * Flattens a 0600 ErrorNotificationMessage into the unversioned ErrorNotification by reading each
 * identifier from the message's nested ErrorNotification element. It is registered from
 * MappingConfigurator.CreateMaps, and every member read assumes that nested element is present.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages;
using ErrorNotification = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.ErrorNotification;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages
{
	public static class ErrorNotificationMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{

			mapperCfg.CreateMap<ErrorNotificationMessage, ErrorNotification>()
				.ForMember(dst => dst.AcquirerId, opt =>
					{
						opt.MapFrom(src => src.ErrorNotification.AcquirerId);
					}
				)
				.ForMember(dst => dst.ErrorCode, opt =>
					{
						// An explicit enum cast keeps the numeric code unchanged. A value with no
						// named member in ErrorCode still converts without error.
						opt.MapFrom(src => (Raldatec.EP2.Common.Types.ErrorCode)src.ErrorNotification.ErrorCode);
					}
				)
				.ForMember(dst => dst.MerchantId, opt =>
					{
						opt.MapFrom(src => src.ErrorNotification.MerchantId);
					}
				)
				.ForMember(dst => dst.PmsId, opt =>
					{
						opt.MapFrom(src => src.ErrorNotification.PmsId);
					}
				)
				.ForMember(dst => dst.PosId, opt =>
					{
						opt.MapFrom(src => src.ErrorNotification.PosId);
					}
				)
				.ForMember(dst => dst.SCId, opt =>
					{
						opt.MapFrom(src => src.ErrorNotification.SCId);
					}
				)
				.ForMember(dst => dst.TerminalId, opt =>
					{
						opt.MapFrom(src => src.ErrorNotification.TerminalId);
					}
				)
				.ForMember(src => src.MessageNumber, opt => opt.Ignore());
		}
	}
}
