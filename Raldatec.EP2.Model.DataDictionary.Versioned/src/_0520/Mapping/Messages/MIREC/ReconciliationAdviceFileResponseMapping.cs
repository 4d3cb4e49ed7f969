/*
 * Registers AutoMapper maps in both directions between the versioned 0520 reconciliation advice
 * file response message and the unversioned response. Reading lifts Ep2Extensions and
 * MessageNumber out of the nested response element and leaves the header unset. Writing passes the
 * whole unversioned object into the nested element through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.MIREC
{
    public class ReconciliationAdviceFileResponseMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //map XSD object to EP2 object
            mapperCfg.CreateMap<Versioned._0520.Messages.MIREC.ReconciliationAdviceFileResponseMessage, Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber))
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());

            //map EP2 object to XSD object
            mapperCfg.CreateMap<Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse, Versioned._0520.Messages.MIREC.ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => opt.MapFrom(src => src));

            // Each mapping sets the detail to a new, empty ReconciliationAdviceFileDetail whatever
            // the source holds. ParentContainer gets no value, and the other members are matched
            // by name.
            mapperCfg.CreateMap<Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse, 
                Versioned._0520.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDetail, opt => opt.MapFrom(src => new ReconciliationAdviceFileDetail()));
        }
    }
}
