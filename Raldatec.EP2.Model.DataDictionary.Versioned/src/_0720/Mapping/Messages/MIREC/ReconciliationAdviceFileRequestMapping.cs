/*
 * Registers AutoMapper maps in both directions between the 0720 versioned reconciliation advice
 * file request message and the unversioned request. The versioned message keeps most fields in a
 * nested RafRequest, while the unversioned type is flat. The reverse direction depends on the
 * third map being registered in the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Messages.MIREC;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Messages.MIREC
{
    public static class ReconciliationAdviceFileRequestMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ReconciliationAdviceFileRequestMessage, Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest>()
                .ForMember(x => x.AcquirerId, opt => { opt.MapFrom(y => y.RafRequest.AcquirerId); })
                .ForMember(x => x.Ep2SpecVersion, opt => { opt.MapFrom(y => y.Ep2SpecVersion); })
                .ForMember(x => x.MerchantId, opt => { opt.MapFrom(y => y.RafRequest.MerchantId); })
                .ForMember(x => x.PeriodEndDate, opt => { opt.MapFrom(y => y.RafRequest.PeriodEndDate); })
                .ForMember(x => x.PmsId, opt => { opt.MapFrom(y => y.RafRequest.PmsId); })
                .ForMember(x => x.MessageNumber, opt => { opt.MapFrom(y => y.RafRequest.MessageNumber); });

            // Passing the whole source to RafRequest makes AutoMapper use the
            // unversioned-to-RafRequest map below. ParentContainer and Ep2Extensions are ignored,
            // so they stay at whatever the new message sets them to.
            mapperCfg.CreateMap<Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                .ForMember(x => x.RafRequest, opt => { opt.MapFrom(y => y); });

            // Fills the nested request by matching member names; only ParentContainer is excluded.
            mapperCfg.CreateMap<Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest, RafRequest>()
                .ForMember(x => x.ParentContainer, opt => { opt.Ignore(); });

        }
    }
}
