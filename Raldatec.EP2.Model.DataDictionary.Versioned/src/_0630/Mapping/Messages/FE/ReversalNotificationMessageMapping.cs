/*
 * Registers AutoMapper maps that move a reversal notification between the versioned 0630 message,
 * whose fields sit inside a nested ReversalNotification element, and the flat unversioned type.
 * The forward map reads each field from that nested element and joins its separate date and time
 * into one value through the shared Ep2DateTimeConverter. The reverse direction needs two maps:
 * the message map passes the whole flat object down to its nested element, and the element map
 * splits the joined value back into date and time. Members not named here are left to AutoMapper's
 * name matching.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Extensions;
using AutoMapper;
using AutoMapper.Configuration;
using u = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using v = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.FE;
using vCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using vContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.FE
{
	public static class ReversalNotificationMessageMapping
	{
		/// <summary>
		/// Must be called on the configuration before the mapper is built, since the converter is
		/// captured by the lambdas and used at mapping time.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg,
                                 Ep2DateTimeConverter ep2DateTimeConverter)
		{
			mapperCfg.CreateMap<v::ReversalNotificationMessage, u::ReversalNotification>()
				.ForMember(dst => dst.Ep2SpecVersion, opt =>
				{
					opt.MapFrom(src => src.Ep2SpecVersion);
				})
				.ForMember(dst => dst.MessageNumber, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.MessageNumber);
				})
				.ForMember(dst => dst.Ep2Extensions, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.Ep2Extensions);
				}) 
				.ForMember(dst => dst.AcquirerId, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.AcquirerId);
				}) 
				.ForMember(dst => dst.Aid, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.Aid);
				}) 
				.ForMember(dst => dst.AuthorisationResponseCode, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.AuthorisationResponseCode);
				}) 
				.ForMember(dst => dst.ContactlessKernelId, opt =>
				{
                    // The versioned element offers no source for this member here, so it stays
                    // unset on the flat result.
                    opt.Ignore();
				}) 
				.ForMember(dst => dst.OriginalDataElements, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.OriginalDataElements);
				}) 
				.ForMember(dst => dst.ReversalMessageReasonCode, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.ReversalMessageReasonCode);
				}) 
				.ForMember(dst => dst.TerminalId, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.TerminalId);
				})
				.ForMember(dst => dst.TransactionDateTime, opt =>
				{
					// Two separate fields become one value, so a message with both date and time
					// yields a single combined TransactionDateTime.
					opt.MapFrom(src => ep2DateTimeConverter.Convert(src.ReversalNotification.TransactionDate,
                                                                src.ReversalNotification.TransactionTime));
				}) 
				.ForMember(dst => dst.TransactionReferenceNumber, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.TransactionReferenceNumber);
				})
				.ForMember(dst => dst.TransactionSequenceCounter, opt =>
				{
					opt.MapFrom(src => src.ReversalNotification.TransactionSequenceCounter);
				});
			
			mapperCfg.CreateMap<u::ReversalNotification, v::ReversalNotificationMessage>()
				.ForMember(dst => dst.ParentContainer, opt =>
				{
					opt.Ignore();
				}) 
				.ForMember(dst => dst.Ep2Extensions, opt =>
				{
					opt.Ignore();
				})
				.ForMember(dst => dst.ReversalNotification, opt =>
				{
					// The flat object itself is the source for the nested element, which is filled
					// by the map declared just below.
					opt.MapFrom(src => src);
				});
			
			mapperCfg.CreateMap<u::ReversalNotification, v::ReversalNotification>()
				.ForMember(dst => dst.ParentContainer, opt =>
				{
					opt.Ignore();
				})
				
				.ForMember(dst => dst.TransactionDate, opt =>
				{
					// Date and time are each taken from the same combined value, reversing the
					// join done in the forward map.
					opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Date(src.TransactionDateTime));
				})
				.ForMember(dst => dst.TransactionTime, opt =>
				{
					opt.MapFrom(src => ep2DateTimeConverter.ConvertToEp2Time(src.TransactionDateTime));
				});
		}
	}
	
}
