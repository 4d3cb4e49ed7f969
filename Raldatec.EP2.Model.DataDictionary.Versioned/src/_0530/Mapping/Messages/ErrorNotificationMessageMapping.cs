/*
 * Flattens the versioned ErrorNotificationMessage, whose fields sit in a nested ErrorNotification
 * member, into the unversioned ErrorNotification, taking each identifier from that nested object.
 */
using System.Linq.Expressions;
using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages;
using AutoMapper;
using AutoMapper.Configuration;
using DUMessages = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using UMessages = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages;
using UnversionedDataElements = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages
{
    public static class ErrorNotificationMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ErrorNotificationMessage, DUMessages.ErrorNotification>()
                .ForMember(dst => dst.AcquirerId, opt =>
                {
                    opt.MapFrom(src => src.ErrorNotification.AcquirerId);
                })
                .ForMember(dst => dst.ErrorCode, opt =>
                    {
                        // The numeric error code is cast straight to the ErrorCode enum; a C# enum
                        // cast does not check the value, so a code with no named member still
                        // passes through as that number.
                        opt.MapFrom(src => (ErrorCode)src.ErrorNotification.ErrorCode);
                    })
                .ForMember(dst => dst.MerchantId, opt =>
                {
                    opt.MapFrom(src => src.ErrorNotification.MerchantId);
                })
                .ForMember(dst => dst.PmsId, opt =>
                {
                    opt.MapFrom(src => src.ErrorNotification.PmsId);
                })
                .ForMember(dst => dst.PosId, opt =>
                {
                    opt.MapFrom(src => src.ErrorNotification.PosId);
                })
                .ForMember(dst => dst.SCId, opt =>
                {
                    opt.MapFrom(src => src.ErrorNotification.SCId);
                })
                .ForMember(dst => dst.TerminalId, opt =>
                {
                    opt.MapFrom(src => src.ErrorNotification.TerminalId);
                })
                .ForMember(dst => dst.MessageNumber, opt => opt.Ignore());
        }
    }
}
