/*
 * Registers the two AutoMapper maps between the 0520 contactless limit container and its
 * unversioned form. On the way in, each of the three limits is folded from its byte array into a
 * long. On the way out, each long goes back through ConvertToFourLengthByteArray. Unversioned
 * members with no 0520 counterpart are ignored, as are the 0520 extension and parent links.
 */
using System;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class TerminalContactlessLimitMapping
    {
        /// <summary>
        /// The logger is only captured by the outbound MapFrom lambdas, so it is used when a
        /// mapping runs, not while the maps are registered.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, IEp2ModelLogger logger)
        {
            // Ignored members have no source in the 0520 record, so the target keeps its own
            // values. The three limits are stored as byte arrays and read most significant byte
            // first, the order ConvertToFourLengthByteArray writes them in; a missing array reads
            // as 0.
            mapperCfg.CreateMap<_0520.Container.TerminalContactlessLimit, Unversioned.Container.TerminalContactlessLimit>()
                .ForMember(x => x.ContactlessApplicationPrgramId, opt => opt.Ignore())
                .ForMember(x => x.ContactlessStatusCheckSupportFlag, opt => opt.Ignore())
                .ForMember(x => x.TerminalCashbackCtlessCvmLimit, opt => opt.Ignore())
                .ForMember(x => x.TerminalCashbackCtlessFloorLimit, opt => opt.Ignore())
                .ForMember(x => x.TerminalCashAdvanceCtlessFloorLimit, opt => opt.Ignore())
                .ForMember(x => x.TerminalCashAdvanceCtlessCvmLimit, opt => opt.Ignore())
                .ForMember(x => x.ContactlessTrxLimitOnDevice, opt => opt.Ignore())
                .ForMember(x => x.ContactlessTrxLimitNoOnDevice, opt => opt.Ignore())
                .ForMember(x => x.ZeroAmountAllowedFlag, opt => opt.Ignore())
                .ForMember(x => x.TerminalContactlessCvmLimit, opt => opt.MapFrom(y => y.TerminalContactlessCvmLimit.Aggregate(0L, (a, b) => a << 8 | b)))
                .ForMember(x => x.TerminalContactlessFloorLimit, opt => opt.MapFrom(y => y.TerminalContactlessFloorLimit.Aggregate(0L, (a, b) => a << 8 | b)))
                .ForMember(x => x.TerminalContactlessTrxLimit, opt => opt.MapFrom(y => y.TerminalContactlessTrxLimit.Aggregate(0L, (a, b) => a << 8 | b)));
            // Example of the inbound fold: bytes 00 00 03 E8 accumulate as 0, 0, 3, then 3 << 8 |
            // 0xE8 = 1000, and the outbound map turns 1000 into a four-byte array again. No source
            // is mapped into the ignored members, so they keep the value the target object already
            // holds.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessLimit, _0520.Container.TerminalContactlessLimit>()
                .ForMember(x => x.TerminalContactlessCvmLimit, opt => opt.MapFrom(y => y.TerminalContactlessCvmLimit.ConvertToFourLengthByteArray(logger)))
                .ForMember(x => x.TerminalContactlessFloorLimit, opt => opt.MapFrom(y => y.TerminalContactlessFloorLimit.ConvertToFourLengthByteArray(logger)))
                .ForMember(x => x.TerminalContactlessTrxLimit, opt => opt.MapFrom(y => y.TerminalContactlessTrxLimit.ConvertToFourLengthByteArray(logger)))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
