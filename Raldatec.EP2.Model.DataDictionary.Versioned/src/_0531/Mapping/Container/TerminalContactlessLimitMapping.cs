/*
 * Registers the AutoMapper maps in both directions between the versioned and unversioned
 * contactless limit containers. Going to the unversioned side, each limit byte array is folded
 * into a long. Coming back, each long is turned into a four-byte array through
 * ConvertToFourLengthByteArray, which receives the logger. Members without a counterpart are
 * ignored so that AutoMapper leaves them unset.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;
using AutoMapper.Configuration;
using System;
using System.Linq;
using System.Linq.Expressions;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class TerminalContactlessLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, IEp2ModelLogger logger)
        {
            // The four cash advance and cashback limits are ignored, so the mapping leaves them
            // unset.
            mapperCfg.CreateMap<TerminalContactlessLimit, DataDictionary.Unversioned.Container.TerminalContactlessLimit>()
                .ForMember(x => x.TerminalCashAdvanceCtlessCvmLimit, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalCashAdvanceCtlessFloorLimit, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalCashbackCtlessCvmLimit, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalCashbackCtlessFloorLimit, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalContactlessCvmLimit, opt => { opt.MapFrom(y => y.TerminalContactlessCvmLimit.Aggregate(0L, (a, b) => a << 8 | b)); })
                .ForMember(x => x.TerminalContactlessFloorLimit, opt => { opt.MapFrom(y => y.TerminalContactlessFloorLimit.Aggregate(0L, (a, b) => a << 8 | b)); })
                .ForMember(x => x.TerminalContactlessTrxLimit, opt => { opt.MapFrom(y => y.TerminalContactlessTrxLimit.Aggregate(0L, (a, b) => a << 8 | b)); });

            // The reverse direction depends on ConvertToFourLengthByteArray for the fixed
            // four-byte width. The international floor limit gets no value from the unversioned
            // side.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Container.TerminalContactlessLimit, TerminalContactlessLimit>()
                .ForMember(x => x.TerminalContactlessCvmLimit, opt => { opt.MapFrom(y => y.TerminalContactlessCvmLimit.ConvertToFourLengthByteArray(logger)); })
                .ForMember(x => x.TerminalContactlessFloorLimit, opt => { opt.MapFrom(y => y.TerminalContactlessFloorLimit.ConvertToFourLengthByteArray(logger)); })
                .ForMember(x => x.TerminalContactlessFloorLimitInternational, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalContactlessTrxLimit, opt => { opt.MapFrom(y => y.TerminalContactlessTrxLimit.ConvertToFourLengthByteArray(logger)); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
