/*
 * Registers AutoMapper maps between the versioned request message, whose fields sit in a nested
 * RafRequest, and the flat unversioned ReconcilationAdviceFileRequest. Mapping to the flat form
 * reads members out of RafRequest. Mapping back hands the whole flat object to the third map,
 * which builds RafRequest, so all three maps belong in the same configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.MIREC;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.MIREC
{
    public static class ReconciliationAdviceFileRequestMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Ep2SpecVersion is read from the outer message; every other member listed here is
            // read from the nested RafRequest.
            mapperCfg.CreateMap<ReconciliationAdviceFileRequestMessage, ReconcilationAdviceFileRequest>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.RafRequest.AcquirerId))
                .ForMember(x => x.Ep2SpecVersion, opt => opt.MapFrom(y => y.Ep2SpecVersion))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.RafRequest.MerchantId))
                .ForMember(x => x.PeriodEndDate, opt => opt.MapFrom(y => y.RafRequest.PeriodEndDate))
                .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.RafRequest.PmsId))
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.RafRequest.MessageNumber));

            // MapFrom(y=>y) passes the whole flat source to the map below to fill RafRequest,
            // while ParentContainer and Ep2Extensions are left unset.
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.RafRequest, opt => opt.MapFrom(y=>y));

            // Members not listed are filled by name from the flat source.
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, RafRequest>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
