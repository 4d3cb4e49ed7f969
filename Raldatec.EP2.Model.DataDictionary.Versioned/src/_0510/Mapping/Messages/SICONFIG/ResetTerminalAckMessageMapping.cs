/*
 * Registers AutoMapper maps that convert between the 0510 versioned ResetTerminalAck message
 * wrapper and the unversioned ResetTerminalAck model, in both directions. Inbound, the values come
 * from the wrapper's nested ResetTerminalAck element. Outbound, the unversioned object becomes
 * that nested element. The third map supplies that conversion, so all three maps must be
 * registered on the same configuration before the mapper is built.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.SICONFIG;
using UnversionedSICONFIG = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG
{
    public static class ResetTerminalAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region ResetTerminalAckMessage -> Unversioned.ResetTerminalAck

            // Each member is read through src.ResetTerminalAck, so the unversioned object gets
            // only SCId, TerminalId and MessageNumber from the nested element, and no
            // wrapper-level member is read.
            mapperCfg.CreateMap<ResetTerminalAckMessage, UnversionedSICONFIG.ResetTerminalAck>()
                         .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ResetTerminalAck.SCId))
                         .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ResetTerminalAck.TerminalId))
                         .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ResetTerminalAck.MessageNumber));

            #endregion ResetTerminalAckMessage -> Unversioned.ResetTerminalAck

            #region Unversioned.ResetTerminalAck -> ResetTerminalAckMessage

            // Ignoring Ep2Extensions and ParentContainer keeps configuration validation from
            // reporting them as unmapped. ResetTerminalAck is built by passing the whole source
            // through the map below.
            mapperCfg.CreateMap<UnversionedSICONFIG.ResetTerminalAck, ResetTerminalAckMessage>()
                         .ForMember(dst => dst.Ep2Extensions,
                             opt => opt.Ignore())
                         .ForMember(dst => dst.ParentContainer,
                             opt => opt.Ignore())
                         .ForMember(dst => dst.ResetTerminalAck, opt => opt.MapFrom(src => src));

            #endregion Unversioned.ResetTerminalAck -> ResetTerminalAckMessage

            #region Unversioned.ResetTerminalAck -> ResetTerminalAck

            // Every member not ignored here is filled by AutoMapper's name matching from the
            // unversioned object.
            mapperCfg.CreateMap<UnversionedSICONFIG.ResetTerminalAck, ResetTerminalAck>()
                         .ForPath(dst => dst.Ep2Extensions,
                                  opt => opt.Ignore())
                         .ForPath(dst => dst.ParentContainer,
                                  opt => opt.Ignore());
            #endregion Unversioned.ResetTerminalAck -> ResetTerminalAck
        }
    }
}
