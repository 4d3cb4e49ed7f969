/*
 * Registers AutoMapper maps between the versioned response message, which wraps an inner versioned
 * ReconciliationAdviceFileResponse, and the unversioned ReconciliationAdviceFileResponse. Going
 * in, Ep2Extensions and MessageNumber are read from the inner object, and the header is left
 * unmapped. Going out, the unversioned object is copied into the inner object through the third
 * map. The alias below makes the bare name mean the unversioned type, so the versioned inner type
 * must be written in full.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.MIREC
{
    using Versioned.Common;
    using Versioned._0600.Container;
    using Versioned._0600.Messages.MIREC;
    using Unversioned.Messages.MIREC;
    using ReconciliationAdviceFileResponse = Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;

    // Raldatec
    using Extensions;

    // Third parties
    using AutoMapper;
    using AutoMapper.Configuration;


    public class ReconciliationAdviceFileResponseMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ReconciliationAdviceFileHeader is ignored, so this map never fills it from the
            // message.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponseMessage, ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber))
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());

            // The outer message's Ep2Extensions is ignored. The whole source is passed to the
            // inner ReconciliationAdviceFileResponse member and converted by the next map.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => opt.MapFrom(src => src));
            // ReconciliationAdviceFileDetail is set to a new, default-constructed instance instead
            // of data from the source. Only ParentContainer is ignored.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, Versioned._0600.Messages.MIREC.ReconciliationAdviceFileResponse>()
                           .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                           .ForMember(dest => dest.ReconciliationAdviceFileDetail, opt => opt.MapFrom(src => new ReconciliationAdviceFileDetail()));
        }
    }
}
