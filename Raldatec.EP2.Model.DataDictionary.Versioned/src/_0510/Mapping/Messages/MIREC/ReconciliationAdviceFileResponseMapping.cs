/*
 * Registers AutoMapper maps for the reconciliation advice file response: both directions between
 * the response message and ReconciliationAdviceFileResponse, plus a map from that response to the
 * fully qualified _0510 ReconciliationAdviceFileResponse. The using alias makes the bare name
 * ReconciliationAdviceFileResponse mean the Unversioned type, so only the _0510 type needs its
 * full namespace. Mapping the bare response to the message wraps it by running the third map for
 * the nested element.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.MIREC
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MIREC;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.Extensions;
    using ReconciliationAdviceFileResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;


    public class ReconciliationAdviceFileResponseMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Only Ep2Extensions and MessageNumber are lifted from the nested response;
            // ReconciliationAdviceFileHeader is ignored and stays unset.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponseMessage, ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber))
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());

            // The message's own Ep2Extensions and ParentContainer stay unset; the whole source
            // object becomes the nested response through the map below.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => opt.MapFrom(src => src));

            // ReconciliationAdviceFileDetail is always filled with a newly constructed _0510
            // detail, not with data from the source, so it is never null after mapping.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDetail, opt => opt.MapFrom(src =>
                    new Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container.ReconciliationAdviceFileDetail()));
        }
    }
}
