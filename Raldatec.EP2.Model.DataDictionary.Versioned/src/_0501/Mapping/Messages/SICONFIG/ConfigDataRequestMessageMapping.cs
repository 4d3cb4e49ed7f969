/*
 * Registers AutoMapper maps that convert the _0501 SICONFIG config data request message to the
 * unversioned ConfigDataRequest and back. Reading flattens the request nested inside the versioned
 * message into the flat unversioned type. Writing wraps the flat object back into a message, and
 * the inner request is filled through the third map registered here.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;
using V = Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Adds the three maps to the given configuration, so it has to run before a mapper is
        /// built from that configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each mapped member is read from the nested ConfigDataRequest of the message rather
            // than from the message itself, so one versioned message becomes one flat unversioned
            // object.
            mapperCfg
                .CreateMap<V.ConfigDataRequestMessage, ConfigDataRequest>()

                .ForMember(dest => dest.AcquirerId,
                    opt =>
                    {
                        opt.MapFrom(src => src.ConfigDataRequest.AcquirerId);
                    })
                .ForMember(dest => dest.AID,
                    opt =>
                    {
                        opt.MapFrom(src => src.ConfigDataRequest.AID);
                    })
                .ForMember(dest => dest.ConfigDataObject,
                    opt =>
                    {
                        opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject);
                    })
                .ForMember(dest => dest.ContactlessKernelId,
                    opt =>
                    {
                        // ContactlessKernelId is not filled from the versioned request and keeps
                        // its default value.
                        opt.Ignore();
                    })
                .ForMember(dest => dest.RID,
                    opt =>
                    {
                        opt.MapFrom(src => src.ConfigDataRequest.RID);
                    })
                .ForMember(dest => dest.SCId,
                    opt =>
                    {
                        opt.MapFrom(src => src.ConfigDataRequest.SCId);
                    })
                .ForMember(dest => dest.TerminalId,
                    opt =>
                    {
                        opt.MapFrom(src => src.ConfigDataRequest.TerminalId);
                    })
                .ForMember(dest => dest.MessageNumber,
                    opt =>
                    {
                        opt.MapFrom(src => src.ConfigDataRequest.MessageNumber);
                    });

            // request mapping unversioned to versioned message
            mapperCfg
                .CreateMap<ConfigDataRequest, V.ConfigDataRequestMessage>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore()
                )
                .ForMember(dest => dest.ConfigDataRequest,
                    opt =>
                    {
                        // The whole flat object is used as the source, so AutoMapper builds the
                        // nested request with the ConfigDataRequest to V.ConfigDataRequest map
                        // below. Without that map, this member could not be resolved.
                        opt.MapFrom(src => src);
                    });

            // map from typed request to versioned typed request
            mapperCfg
                .CreateMap<ConfigDataRequest, V.ConfigDataRequest>()
                .ForMember(
                    dest => dest.ParentContainer,
                    opt => opt.Ignore()
                )
                .ForMember(
                    dest => dest.Ep2Extensions,
                    opt => opt.Ignore()
                );
        }
    }
}
