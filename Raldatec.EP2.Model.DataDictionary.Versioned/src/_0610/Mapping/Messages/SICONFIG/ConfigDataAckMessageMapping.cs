namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG
{
    /// <summary>
    /// Provides the mappings between the versioned and the unversioned config data acknowledge message.
    /// </summary>
    public static class ConfigDataAckMessageMapping
    {
        /// <summary> Creates the mapping. </summary>
        /// <param name="mapperCfg">The mapper CFG.</param>
        public static void CreateMap(global::AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            //versioned -> unversioned
            mapperCfg.CreateMap<_0610.Messages.SICONFIG.ConfigDataAckMessage, Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber));

            //unversioned -> versioned
            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck, _0610.Messages.SICONFIG.ConfigDataAckMessage>()
            .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
            .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src));

            //now do the versioned to inner versioned layers mapping in ep2 way :-/

            mapperCfg.CreateMap<Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataAck, _0610.Messages.SICONFIG.ConfigDataAck>()
            .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
            .ForPath(dst => dst.ParentContainer, opt => opt.Ignore());
        }
    }
}
