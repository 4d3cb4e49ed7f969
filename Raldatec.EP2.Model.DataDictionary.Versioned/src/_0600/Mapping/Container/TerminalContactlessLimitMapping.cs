/*
 * Registers both AutoMapper directions between the 0600 TerminalContactlessLimit and its
 * unversioned counterpart. Limits are byte arrays on the 0600 side and 64-bit integers on the
 * unversioned side. The forward map folds the bytes into a number. The reverse map calls
 * ConvertToFourLengthByteArray and passes it the logger given to CreateMap. Members that one side
 * fills and the other does not are marked Ignore and stay unset.
 */
using System;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container
{
    public static class TerminalContactlessLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, IEp2ModelLogger logger)
        {
            mapperCfg.CreateMap<TerminalContactlessLimit, DataDictionary.Unversioned.Container.TerminalContactlessLimit>()
                .ForMember(x => x.TerminalCashAdvanceCtlessCvmLimit, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalCashAdvanceCtlessFloorLimit, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalCashbackCtlessCvmLimit, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalCashbackCtlessFloorLimit, opt => { opt.Ignore(); })
                .ForMember(x => x.TerminalContactlessCvmLimit, opt => { opt.MapFrom(y => y.TerminalContactlessCvmLimit.Aggregate(0L, (a, b) => a << 8 | b)); })
                .ForMember(x => x.TerminalContactlessFloorLimit, opt => { opt.MapFrom(y => y.TerminalContactlessFloorLimit.Aggregate(0L, (a, b) => a << 8 | b)); })
                .ForMember(x => x.TerminalContactlessTrxLimit, opt => { opt.MapFrom(y => y.TerminalContactlessTrxLimit.Aggregate(0L, (a, b) => a << 8 | b)); });

            // Back toward 0600, each limit is converted from a long to a byte array. The
            // international floor limit has no unversioned source and is not set.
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
