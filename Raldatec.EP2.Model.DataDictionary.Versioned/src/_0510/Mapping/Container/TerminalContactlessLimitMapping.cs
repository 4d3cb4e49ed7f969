using System.Linq;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    using EP2.Model.DataDictionary.Versioned.Common;
    using EP2.Model.DataDictionary.Versioned._0510.Container;
    using EP2.Model.ModelRepository.Contract.Logging;

    using AutoMapper;
    using AutoMapper.Configuration;

    /// <summary>
    /// <see cref="TerminalContactlessLimit"/> mapping
    /// </summary>
    public static class TerminalContactlessLimitMapping
    {
        /// <summary>
        ///Create a map to Transfer up and down between standard <see cref="TerminalContactlessLimit"/> and <see cref="TerminalContactlessLimit"/> class 
        /// </summary>
        /// <param name="mapperCfg">mapper configuration</param>
        /// <param name="logger">logger</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, IEp2ModelLogger logger)
        {
            // Reading the versioned record into the neutral model. The ignored members have no
            // counterpart in this version, so they keep their defaults. The three limits are read
            // most significant byte first, the order ConvertToFourLengthByteArray writes them in;
            // a missing array reads as 0.
            mapperCfg.CreateMap<TerminalContactlessLimit, Unversioned.Container.TerminalContactlessLimit>()
                .ForMember(x => x.ContactlessApplicationPrgramId, opt => opt.Ignore()) // mailbox
                .ForMember(x => x.ContactlessStatusCheckSupportFlag, opt => opt.Ignore()) // mailbox
                .ForMember(x => x.TerminalCashbackCtlessCvmLimit, opt => opt.Ignore()) // mailbox
                .ForMember(x => x.TerminalCashbackCtlessFloorLimit, opt => opt.Ignore()) // mailbox
                .ForMember(x => x.TerminalCashAdvanceCtlessFloorLimit, opt => opt.Ignore()) // mailbox
                .ForMember(x => x.TerminalCashAdvanceCtlessCvmLimit, opt => opt.Ignore()) // mailbox
                .ForMember(x => x.ContactlessTrxLimitOnDevice, opt => opt.Ignore()) // mailbox
                .ForMember(x => x.ContactlessTrxLimitNoOnDevice, opt => opt.Ignore()) // mailbox
                .ForMember(x => x.ZeroAmountAllowedFlag, opt => opt.Ignore()) // mailbox
                .ForMember(x => x.TerminalContactlessCvmLimit, opt => opt.MapFrom(y => y.TerminalContactlessCvmLimit.Aggregate(0L, (a, b) => a << 8 | b)))
                .ForMember(x => x.TerminalContactlessFloorLimit, opt => opt.MapFrom(y => y.TerminalContactlessFloorLimit.Aggregate(0L, (a, b) => a << 8 | b)))
                .ForMember(x => x.TerminalContactlessTrxLimit, opt => opt.MapFrom(y => y.TerminalContactlessTrxLimit.Aggregate(0L, (a, b) => a << 8 | b)));

            // Writing the neutral model back to this version. The three limits go through
            // ConvertToFourLengthByteArray, which takes the logger, so a round trip yields
            // four-byte arrays, which the map above reads back. Ep2Extensions and
            // ParentContainer are ignored so the mapper never fills them in.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessLimit, TerminalContactlessLimit>()
                .ForMember(x => x.TerminalContactlessCvmLimit, opt => opt.MapFrom(y => y.TerminalContactlessCvmLimit.ConvertToFourLengthByteArray(logger)))
                .ForMember(x => x.TerminalContactlessFloorLimit, opt => opt.MapFrom(y => y.TerminalContactlessFloorLimit.ConvertToFourLengthByteArray(logger)))
                .ForMember(x => x.TerminalContactlessTrxLimit, opt => opt.MapFrom(y => y.TerminalContactlessTrxLimit.ConvertToFourLengthByteArray(logger)))
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore()) // mailbox parent
                .ForMember(x => x.ParentContainer, opt => opt.Ignore()); // mailbox parent
        }
    }
}
