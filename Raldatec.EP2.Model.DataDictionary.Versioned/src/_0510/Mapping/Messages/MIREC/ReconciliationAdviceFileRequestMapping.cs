/*
 * Registers AutoMapper maps that move a reconciliation advice file request between a message type,
 * which keeps its fields in a nested RafRequest, and the flat ReconcilationAdviceFileRequest, in
 * both directions. CreateMap adds the maps to the given configuration and builds nothing itself.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.MIREC
{
    using AutoMapper;
    using AutoMapper.Configuration;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.MIREC;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;


    public static class ReconciliationAdviceFileRequestMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattening: every field except Ep2SpecVersion is read from the nested RafRequest, so
            // RafRequest.MerchantId becomes MerchantId, while Ep2SpecVersion is taken from the
            // message itself.
            mapperCfg.CreateMap<ReconciliationAdviceFileRequestMessage, ReconcilationAdviceFileRequest>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.RafRequest.AcquirerId))
                .ForMember(x => x.Ep2SpecVersion, opt => opt.MapFrom(y => y.Ep2SpecVersion))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.RafRequest.MerchantId))
                .ForMember(x => x.PeriodEndDate, opt => opt.MapFrom(y => y.RafRequest.PeriodEndDate))
                .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.RafRequest.PmsId))
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.RafRequest.MessageNumber));

            // The whole flat object is passed as the source for RafRequest, so that nested element
            // is built by the map below; ParentContainer and Ep2Extensions are ignored and stay
            // unset.
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.RafRequest, opt => opt.MapFrom(y => y));

            // Used by the MapFrom(y => y) above; RafRequest members other than ParentContainer are
            // filled by matching names on the flat request.
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, RafRequest>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
