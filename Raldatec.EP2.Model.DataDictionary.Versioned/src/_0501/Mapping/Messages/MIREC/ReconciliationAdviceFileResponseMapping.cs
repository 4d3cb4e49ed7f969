/*
 * Registers AutoMapper conversions in both directions between the 0501 reconciliation advice file
 * response message and its unversioned form. The message wraps a nested response object. Reading
 * pulls the extensions and message number out of that nested object. Writing fills it from the
 * whole unversioned object through the last map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.MIREC;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.MIREC
{
    public class ReconciliationAdviceFileResponseMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // ReconciliationAdviceFileHeader is ignored, so it keeps whatever value the new
            // unversioned object is constructed with.
            mapperCfg.CreateMap<_0501.Messages.MIREC.ReconciliationAdviceFileResponseMessage, DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.Ep2Extensions, opt =>
                    opt.MapFrom(
                        src => src.ReconciliationAdviceFileResponse.Ep2Extensions)
                )
                .ForMember(dest => dest.MessageNumber, opt =>
                    opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber))
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());

            // The wrapper's Ep2Extensions is left unmapped. The extensions reach the nested
            // response instead, where the last map copies them by name.
            mapperCfg.CreateMap<Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse,
                    ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => opt.MapFrom(src => src));

            // The detail is always a new, empty ReconciliationAdviceFileDetail and is never taken
            // from the source.
            mapperCfg
                .CreateMap<Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse,
                    ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDetail,
                    opt => opt.MapFrom(src => new ReconciliationAdviceFileDetail()));
        }
    }
}
