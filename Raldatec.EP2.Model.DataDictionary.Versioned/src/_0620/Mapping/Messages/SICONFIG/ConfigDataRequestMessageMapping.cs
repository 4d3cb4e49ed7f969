/*
 * Registers three AutoMapper maps between the 0620 versioned ConfigDataRequestMessage wrapper and
 * the unversioned ConfigDataRequest model, all on the same configuration. Mapping from the message
 * flattens the fields of its nested ConfigDataRequest into the unversioned object. Mapping back
 * nests the whole unversioned object and relies on the third map to convert it into the versioned
 * inner request.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using VersionedConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Versioned._0620.Messages.SICONFIG.ConfigDataRequest;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.SICONFIG
{
    using AutoMapper;
    using AutoMapper.Configuration;

    /// <summary>
    /// Class containing the ConfigDataRequestMessage mappings AutoMapper configuration
    /// </summary>
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Configures the AutoMapper mapping for the ConfigDataRequestMessage
        /// </summary>
        /// <param name="mapperCfg">The mapper configuration expression</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every copied value is read through src.ConfigDataRequest. ContactlessKernelId is
            // ignored, so it keeps the destination's default value and is never filled from the
            // message.
            mapperCfg.CreateMap<ConfigDataRequestMessage, ConfigDataRequest>()
                 .ForMember(
                               dest => dest.AcquirerId,
                               opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                 .ForMember(
                                dest => dest.AID,
                                opt => opt.MapFrom(src => src.ConfigDataRequest.AID))
                 .ForMember(
                                dest => dest.ConfigDataObject,
                                opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                 .ForMember(
                                dest => dest.ContactlessKernelId,
                                opt => opt.Ignore())
                 .ForMember(
                                dest => dest.RID,
                                opt => opt.MapFrom(src => src.ConfigDataRequest.RID))
                 .ForMember(
                            dest => dest.SCId,
                            opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                 .ForMember(
                                dest => dest.TerminalId,
                                opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))
                 .ForMember(
                                dest => dest.MessageNumber,
                                opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber));


            // The nested ConfigDataRequest is filled by mapping the entire source object. That
            // step needs the ConfigDataRequest to VersionedConfigDataRequest map below to be in
            // the same configuration. ParentContainer and Ep2Extensions have no counterpart in the
            // unversioned model, so they are ignored here.
            mapperCfg.CreateMap<ConfigDataRequest, ConfigDataRequestMessage>()
                     .ForMember(
                                dest => dest.ParentContainer,
                                opt => opt.Ignore())
                     .ForMember(
                                dest => dest.Ep2Extensions,
                                opt => opt.Ignore())
                     .ForMember(
                                dest => dest.ConfigDataRequest,
                                opt => opt.MapFrom(src => src));

        // Members not listed are matched by name. ParentContainer and Ep2Extensions are ignored
        // again because the unversioned request has nothing to supply for them.
        mapperCfg.CreateMap<ConfigDataRequest, VersionedConfigDataRequest>()
                 .ForMember(
                                dest => dest.ParentContainer,
                                opt => opt.Ignore())
                 .ForMember(
                                dest => dest.Ep2Extensions,
                                opt => opt.Ignore());
        }
    }
}
