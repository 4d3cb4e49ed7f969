/*
 * Registers both directions of the AutoMapper map between the 0530 versioned contactless limit
 * container and the unversioned one. Going to the unversioned side, three limits held as byte
 * arrays are folded into long values and the unversioned-only members are skipped. Going back,
 * those longs are turned into four-byte arrays by ConvertToFourLengthByteArray, which is handed
 * the logger. The logger is captured inside the reverse-map lambdas, so it is used each time that
 * map runs, not only while the maps are registered.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Container
{
    using System;
    using System.Linq;
    using Versioned._0530.Container;
    using AutoMapper;
    using AutoMapper.Configuration;

    public static class TerminalContactlessLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, IEp2ModelLogger logger)
        {
            // Each ignored destination member stays at whatever value the target already holds,
            // and AutoMapper's configuration validation no longer asks for a source for it.
            mapperCfg.CreateMap<Versioned._0530.Container.TerminalContactlessLimit, Unversioned.Container.TerminalContactlessLimit>()
                  .ForMember(x => x.ContactlessApplicationPrgramId, opt => { opt.Ignore(); })
                  .ForMember(x => x.ContactlessStatusCheckSupportFlag, opt => { opt.Ignore(); })
                  .ForMember(x => x.TerminalCashAdvanceCtlessFloorLimit, opt => { opt.Ignore(); })
                  .ForMember(x => x.TerminalCashAdvanceCtlessCvmLimit, opt => { opt.Ignore(); })
                  .ForMember(x => x.TerminalCashbackCtlessCvmLimit, opt => { opt.Ignore(); })
                  .ForMember(x => x.TerminalCashbackCtlessFloorLimit, opt => { opt.Ignore(); })
                  .ForMember(x => x.ContactlessTrxLimitOnDevice, opt => { opt.Ignore(); })
                  .ForMember(x => x.ContactlessTrxLimitNoOnDevice, opt => { opt.Ignore(); })
        
                  .ForMember(x => x.ZeroAmountAllowedFlag, opt => { opt.Ignore(); })
                  .ForMember(x => x.TerminalContactlessCvmLimit, opt =>
                  {
                      // The bytes are read most significant first, the order
                      // ConvertToFourLengthByteArray writes them in; a missing array reads as 0.
                      opt.MapFrom(y => y.TerminalContactlessCvmLimit.Aggregate(0L, (a, b) => a << 8 | b));
                  })
                  .ForMember(x => x.TerminalContactlessFloorLimit, opt =>
                  {
                      // For example, the bytes 00 00 13 88 fold as ((0<<8|0)<<8|0x13)<<8|0x88,
                      // giving 5000.
                      opt.MapFrom(y => y.TerminalContactlessFloorLimit.Aggregate(0L, (a, b) => a << 8 | b));
                  })
                  .ForMember(x => x.TerminalContactlessTrxLimit, opt =>
                  {
                      // Each byte is unsigned and adds eight bits, so a four-byte array gives a
                      // value from 0 up to 4294967295.
                      opt.MapFrom(y => y.TerminalContactlessTrxLimit.Aggregate(0L, (a, b) => a << 8 | b));
                  });

            // The three limits are matched to the forward map's byte fold, and the same logger
            // instance goes into every conversion call.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessLimit, Versioned._0530.Container.TerminalContactlessLimit>()
                .ForMember(x => x.TerminalContactlessCvmLimit, opt =>
                {
                    opt.MapFrom(y => y.TerminalContactlessCvmLimit.ConvertToFourLengthByteArray(logger));
                })
                .ForMember(x => x.TerminalContactlessFloorLimit, opt =>
                {
                    opt.MapFrom(y => y.TerminalContactlessFloorLimit.ConvertToFourLengthByteArray(logger));
                })

                .ForMember(x => x.TerminalContactlessFloorLimitInternational, opt =>
                {
                    // The international floor limit gets no value from this map and keeps whatever
                    // the versioned target already holds.
                    opt.Ignore();
                })

                .ForMember(x => x.TerminalContactlessTrxLimit, opt =>
                {
                    opt.MapFrom(y => y.TerminalContactlessTrxLimit.ConvertToFourLengthByteArray(logger));
                })
                // AutoMapper throws Exception customer's guid not equal to parent's guid in reverse mapping.
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
        }
    }
}
