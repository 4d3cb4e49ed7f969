/*
 * Registers AutoMapper maps between the unversioned SICONFIG ConfigDataRequest and the versioned
 * 0531 ConfigDataRequestMessage, which wraps an inner versioned ConfigDataRequest. Mapping from
 * the message flattens the inner request's fields onto the unversioned type. Mapping back builds
 * the inner request from the whole unversioned object, using the third map.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
{
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// All three maps are added to the caller's configuration, so call this before the mapper
        /// is built.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ContactlessKernelId is ignored, so it keeps its default when mapping from this
            // version.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataRequestMessage, Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest>()
                .ForMember(dest => dest.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dest => dest.AID, opt => opt.MapFrom(src => src.ConfigDataRequest.AID))
                .ForMember(dest => dest.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dest => dest.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dest => dest.RID, opt => opt.MapFrom(src => src.ConfigDataRequest.RID))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber));
            // ParentContainer and Ep2Extensions stay unset, and the whole source object fills the
            // inner ConfigDataRequest through the next map.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest, Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataRequestMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataRequest, opt => opt.MapFrom(src => src));
            // Members other than the two ignored ones are matched by name.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest, Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataRequest>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
