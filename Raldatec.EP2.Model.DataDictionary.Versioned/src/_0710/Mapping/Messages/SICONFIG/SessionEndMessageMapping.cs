/*
 * Registers AutoMapper maps in both directions between the 0710 SICONFIG session-end message and
 * the unversioned SessionEnd model. When reading, fields are taken from the message's nested
 * SessionEnd element. When writing, the wrapper is built and its nested SessionEnd is filled from
 * the same source object through the third map.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG
{
    using AutoMapper;
    using AutoMapper.Configuration;

    public static class SessionEndMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each mapped destination member reads through src.SessionEnd, so the message's
            // top-level members play no part in this direction.
            mapperCfg.CreateMap<_0710.Messages.SICONFIG.SessionEndMessage, Unversioned.Messages.SICONFIG.SessionEnd>()
                    .ForMember(dst => dst.SCId, opt =>
                    {
                        opt.MapFrom(src => src.SessionEnd.SCId);
                    })
                    .ForMember(dst => dst.TerminalId, opt =>
                    {
                        opt.MapFrom(src => src.SessionEnd.TerminalId);
                    })
                    .ForMember(dst => dst.LocalDate, opt =>
                    {
                        opt.MapFrom(src => src.SessionEnd.LocalDate);
                    })
                    .ForMember(dst => dst.LocalTime, opt =>
                    {
                        opt.MapFrom(src => src.SessionEnd.LocalTime);
                    })
                    .ForMember(dst => dst.MessageNumber, opt =>
                    {
                        opt.MapFrom(src => src.SessionEnd.MessageNumber);
                    });

            // Builds the versioned wrapper from the flat model, so the one unversioned object
            // supplies both the wrapper and its nested element.
            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, _0710.Messages.SICONFIG.SessionEndMessage>()
                    .ForMember(dest => dest.ParentContainer, opt =>
                    {
                        // Ignoring these keeps AutoMapper from filling or validating them, so they
                        // keep whatever value the new destination object has.
                        opt.Ignore();
                    })
                    .ForMember(dest => dest.Ep2Extensions, opt =>
                    {
                        opt.Ignore();
                    })
                    .ForMember(dest => dest.SessionEnd, opt =>
                    {
                        // Passing the whole source object makes AutoMapper look up the map from
                        // the unversioned model to the nested element, which is the next map.
                        opt.MapFrom(src => src);
                    });

            mapperCfg.CreateMap<Unversioned.Messages.SICONFIG.SessionEnd, _0710.Messages.SICONFIG.SessionEnd>()
                    .ForMember(dest => dest.ParentContainer, opt =>
                    {
                        opt.Ignore();
                    })
                    .ForMember(dest => dest.Ep2Extensions, opt =>
                    {
                        opt.Ignore();
                    });
        }
    }
}
