/*
 * Registers AutoMapper maps in both directions between the 0720 versioned reconciliation advice
 * file response message and the unversioned response. Inside this file, the bare name
 * ReconciliationAdviceFileResponse means the unversioned type through the using alias, and the
 * versioned nested element is written with its full namespace. Going back to the versioned form,
 * the message wraps the whole source in that nested element, which the third map fills.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MIREC;
using ReconciliationAdviceFileResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.MIREC
{
    public class ReconciliationAdviceFileResponseMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {

            // Ep2Extensions and MessageNumber are read from the nested response and not from the
            // outer message. The header is ignored, so it is not filled from the source.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponseMessage, ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.Ep2Extensions,opt => { opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions); })
                .ForMember(dest => dest.MessageNumber, opt => { opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber); })
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => { opt.Ignore(); });

            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(dest => dest.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => { opt.MapFrom(src => src); });

            // The detail is never copied from the source; each mapping sets a newly constructed,
            // empty ReconciliationAdviceFileDetail. Other members are matched by name.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, Versioned._0720.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dest => dest.ReconciliationAdviceFileDetail, opt => { opt.MapFrom(src => new ReconciliationAdviceFileDetail()); });

        }
    }
}
