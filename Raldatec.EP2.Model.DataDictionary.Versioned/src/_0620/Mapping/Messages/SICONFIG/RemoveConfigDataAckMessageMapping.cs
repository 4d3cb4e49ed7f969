/*
 * Registers AutoMapper maps that convert the remove-config-data acknowledgement between the
 * versioned message wrapper, a versioned body type and the flat unversioned type. Reading a
 * wrapper lifts SCId, TerminalId and MessageNumber out of its inner body. Writing one copies the
 * whole flat object into that body and leaves the container and extension members unset.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region RemoveConfigDataAck

            #region Versioned To Unversioned

            // If src.RemoveConfigDataAck is null, AutoMapper's expression-based MapFrom gives
            // these three members default values instead of throwing.
            mapperCfg.CreateMap<Versioned._0620.Messages.SICONFIG.RemoveConfigDataAckMessage, Unversioned.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));

            #endregion Versioned To Unversioned

            #region Unversioned To Versioned

            // Mapping src itself passes the whole flat object to AutoMapper for the inner member,
            // so a map from the unversioned type to that member's type is needed, such as the one
            // registered below.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Versioned._0620.Messages.SICONFIG.RemoveConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));

            #endregion Unversioned To Versioned

            #region Unversioned To Versioned

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.RemoveConfigDataAck, Versioned._0620.Messages.SICONFIG.RemoveConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());

            #endregion Unversioned To Versioned

            #endregion RemoveConfigDataAck
        }
    }
}
