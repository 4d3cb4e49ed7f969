/*
 * Registers AutoMapper maps that convert the 0530 SICONFIG activate-config-data acknowledgement
 * between its versioned wrapper form and the unversioned model. Going to the unversioned type, the
 * nested ActivateConfigDataAck payload is flattened into three fields. Going back, the wrapper is
 * rebuilt by mapping the unversioned object into its payload with the third map.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    using System.Linq.Expressions;
    using AutoMapper;
    using AutoMapper.Configuration;
    using global::Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using global::Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG;
    using U = global::Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;

    public static class ActivateConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination field is read through the wrapper's nested payload rather than from
            // a member of the same name on the wrapper.
            mapperCfg.CreateMap<ActivateConfigDataAckMessage, U::ActivateConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ActivateConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ActivateConfigDataAck.MessageNumber))
            ;

            // The payload is mapped from the whole source object, so AutoMapper resolves it with
            // the map registered below; the two wrapper-level members are left unset.
            mapperCfg.CreateMap<U::ActivateConfigDataAck, ActivateConfigDataAckMessage>()
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.ActivateConfigDataAck, opt => opt.MapFrom(src => src))
            ;

            // Members not listed here are matched by name; ForPath is used where the wrapper map
            // above uses ForMember.
            mapperCfg.CreateMap<U::ActivateConfigDataAck, ActivateConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
            ;

        }
    }
}
