/*
 * Registers AutoMapper maps that convert the version 0720 remove-config-data acknowledgement
 * between its wrapped message form and the flat unversioned form. Reading copies SCId, terminal id
 * and message number out of the inner element. Writing nests the whole flat object in the wrapper
 * through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using USC = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using VSC = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.SICONFIG
{
    public static class RemoveConfigDataAckMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VSC.RemoveConfigDataAckMessage, USC.RemoveConfigDataAck>()
            .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.SCId))
            .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.RemoveConfigDataAck.TerminalId))
            .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.RemoveConfigDataAck.MessageNumber));


            // Wraps the flat acknowledgement. The wrapper's extension and parent fields have no
            // unversioned counterpart, so they are ignored and stay unset.
            mapperCfg.CreateMap<USC.RemoveConfigDataAck, VSC.RemoveConfigDataAckMessage>()
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.RemoveConfigDataAck, opt => opt.MapFrom(src => src));
            
            // Fills the inner element from the flat object, matching fields by name. The nested
            // MapFrom above needs this map.
            mapperCfg.CreateMap<USC.RemoveConfigDataAck, VSC.RemoveConfigDataAck>()
            .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
            
        }
        
        
        
    }
    
}
