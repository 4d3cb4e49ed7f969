using System;
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

// ReSharper disable ArrangeMethodOrOperatorBody

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    /// <summary>
    /// This class holds the mappings between all TerminalContactlessLimit Containers
    /// between the EP²-Model and EP²-Data Format versions 6.x.
    /// </summary>
    public static class TerminalContactlessLimitMapping
    {
        /// <summary>
        /// Adds the specific TerminalContactlessLimit Container's mappings
        /// to the given mapper configuration.
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration to add the mappings to.</param>
        /// <param name="logger">The logger to use while converting.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg, IEp2ModelLogger logger)
        {
            #region TerminalContactlessLimit
            // The three contactless limits are read from byte arrays most significant byte first,
            // the order ConvertToFourLengthByteArray writes them in, so 00 00 27 10 becomes 10000;
            // a missing array reads as 0. The four cash-advance and
            // cashback members are ignored because this format has no source for them. Without the
            // ignores, AutoMapper configuration validation would report them as unmapped.
            mapperCfg.CreateMap<Versioned._0610.Container.TerminalContactlessLimit, Unversioned.Container.TerminalContactlessLimit>()
                     // This member no longer exists.
                     .ForMember(x => x.TerminalCashAdvanceCtlessCvmLimit, opt => { opt.Ignore(); })
                     // This member no longer exists.
                     .ForMember(x => x.TerminalCashAdvanceCtlessFloorLimit, opt => { opt.Ignore(); })
                     // This member no longer exists.
                     .ForMember(x => x.TerminalCashbackCtlessCvmLimit, opt => { opt.Ignore(); })
                     // This member no longer exists.
                     .ForMember(x => x.TerminalCashbackCtlessFloorLimit, opt => { opt.Ignore(); })
                     // Member conversion
                     .ForMember(x => x.TerminalContactlessCvmLimit, opt => { opt.MapFrom(y => y.TerminalContactlessCvmLimit.Aggregate(0L, (a, b) => a << 8 | b)); })
                     // Member conversion
                     .ForMember(x => x.TerminalContactlessFloorLimit, opt => { opt.MapFrom(y => y.TerminalContactlessFloorLimit.Aggregate(0L, (a, b) => a << 8 | b)); })
                     // Member conversion
                     .ForMember(x => x.TerminalContactlessTrxLimit, opt => { opt.MapFrom(y => y.TerminalContactlessTrxLimit.Aggregate(0L, (a, b) => a << 8 | b)); });
            // Each limit goes through ConvertToFourLengthByteArray, which is given the logger, so
            // conversion problems can be logged there rather than thrown from this map.
            // Ep2Extensions and ParentContainer have no counterpart in this format and are left
            // unset here. Removing the ignores would make configuration validation fail.
            mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessLimit, Versioned._0610.Container.TerminalContactlessLimit>()
                     // Member conversion
                     .ForMember(x => x.TerminalContactlessCvmLimit, opt => { opt.MapFrom(y => y.TerminalContactlessCvmLimit.ConvertToFourLengthByteArray(logger)); })
                     // Member conversion
                     .ForMember(x => x.TerminalContactlessFloorLimit, opt => { opt.MapFrom(y => y.TerminalContactlessFloorLimit.ConvertToFourLengthByteArray(logger)); })
                     // Member conversion
                     .ForMember(x => x.TerminalContactlessTrxLimit, opt => { opt.MapFrom(y => y.TerminalContactlessTrxLimit.ConvertToFourLengthByteArray(logger)); })
                     // No mapping, since "Unversioned.Container.TerminalContactlessLimit contain Extension", but "Versioned._0610.Container.TerminalContactlessLimit does not."
                     .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                     // No mapping, since "Unversioned.Container.TerminalContactlessLimit contain Extension", but "Versioned._0610.Container.TerminalContactlessLimit does not."
                     .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });
            #endregion
        }
    }
}
