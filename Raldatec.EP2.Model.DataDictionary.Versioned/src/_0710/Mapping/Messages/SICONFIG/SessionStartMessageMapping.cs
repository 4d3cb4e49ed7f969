/*
 * Registers AutoMapper maps between the 0710 SICONFIG session-start message and the unversioned
 * SessionStart model in both directions, using the same shape as the session-end mappings. Reading
 * flattens four fields from the nested SessionStart element, and writing nests the flat model
 * under a new wrapper.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    using AutoMapper;
    using AutoMapper.Configuration;

    public static class SessionStartMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ConfigDownloadMode, SCId, TerminalId and MessageNumber are each read from
            // src.SessionStart rather than from the wrapper itself.
            mapperCfg.CreateMap<_0710.Messages.SICONFIG.SessionStartMessage, Unversioned.Messages.SICONFIG.SessionStart>()
                    .ForMember(dest => dest.ConfigDownloadMode, opt =>
                    {
                        opt.MapFrom(src => src.SessionStart.ConfigDownloadMode);
                    })
                    .ForMember(dest => dest.SCId, opt =>
                    {
                        opt.MapFrom(src => src.SessionStart.SCId);
                    })
                    .ForMember(dest => dest.TerminalId, opt =>
                    {
                        opt.MapFrom(src => src.SessionStart.TerminalId);
                    })
                    .ForMember(dest => dest.MessageNumber, opt =>
                    {
                        opt.MapFrom(src => src.SessionStart.MessageNumber);
                    });

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, _0710.Messages.SICONFIG.SessionStartMessage>()
                    .ForMember(dst => dst.Ep2Extensions, opt =>
                    {
                        opt.Ignore();
                    })
                    .ForMember(dst => dst.ParentContainer, opt =>
                    {
                        opt.Ignore();
                    })
                    .ForMember(dst => dst.SessionStart, opt => 
                    {
                        // Maps the whole unversioned object onto the nested element, which depends
                        // on the map registered next for that type pair.
                        opt.MapFrom(src => src);
                    });

            // Here Ignore is applied through ForPath, while the other maps in these files apply it
            // through ForMember.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionStart, _0710.Messages.SICONFIG.SessionStart>()
                    .ForPath(dst => dst.Ep2Extensions, opt =>
                    {
                        opt.Ignore();
                    })
                    .ForPath(dst => dst.ParentContainer, opt =>
                    {
                        opt.Ignore();
                    });
        }
    }
}
