/*
 * Registers AutoMapper maps between the unversioned ReversalAck and the 0600 versioned types, in
 * both directions. The forward map fills the ReversalAckMessage wrapper's nested ReversalAck, and
 * the backward map reads fields out of that nested body. ParentContainer and Ep2Extensions are
 * left unmapped on the versioned side.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Messages.FE;
using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.FE
{
	public static class ReversalAckMessageMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, ReversalAckMessage>()
				.ForMember(x => x.ParentContainer, opt =>
				{
					opt.Ignore();
				})
				.ForMember(x => x.Ep2Extensions, opt =>
				{
					opt.Ignore();
				})
				.ForMember(x => x.ReversalAck, opt =>
				{
					// Passing the whole source object makes AutoMapper build the nested body
					// through the unversioned-to-versioned ReversalAck map registered below.
					opt.MapFrom(y => y);
				});

			mapperCfg.CreateMap<Unversioned.Messages.FE.ReversalAck, Versioned._0600.Messages.FE.ReversalAck>()
				.ForMember(x => x.ParentContainer, opt =>
				{
					opt.Ignore();
				})
				.ForMember(x => x.Ep2Extensions, opt =>
				{
					opt.Ignore();
				});

			mapperCfg.CreateMap<ReversalAckMessage, Unversioned.Messages.FE.ReversalAck>()
				.ForMember(dst => dst.AcquirerId, opt =>
				{
					opt.MapFrom(src => src.ReversalAck.AcquirerId);
				})
				.ForMember(dst => dst.AmountAuthorised, opt =>
				{
					// AmountAuthorised, ReversalMessageReasonCode and TransactionCurrencyCode are
					// ignored when mapping back, so they keep the destination's existing values,
					// which are defaults on a new object.
					opt.Ignore();
				})
				.ForMember(dst => dst.AuthorisationResult, opt =>
				{
					opt.MapFrom(src => src.ReversalAck.AuthorisationResult);
				})
				.ForMember(dst => dst.MessageNumber, opt =>
				{
					opt.MapFrom(src => src.ReversalAck.MessageNumber);
				})
				.ForMember(dst => dst.ReversalMessageReasonCode, opt =>
				{
					opt.Ignore();
				})
				.ForMember(dst => dst.TerminalId, opt =>
				{
					opt.MapFrom(src => src.ReversalAck.TerminalId);
				})
				.ForMember(dst => dst.TransactionCurrencyCode, opt =>
				{
					opt.Ignore();
				});
		}
	}
}
