/*
 * Registers AutoMapper maps, in both directions, between the versioned reconciliation advice file
 * request message and the flat unversioned ReconcilationAdviceFileRequest. Going in, the
 * unversioned fields are read from the nested RafRequest, and only Ep2SpecVersion comes from the
 * outer message. Going out, the whole flat object is copied into RafRequest, which depends on the
 * third map registered here. Call CreateMap on the configuration expression before the mapper is
 * built.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.MIREC
{
    // Raldatec
    using Versioned._0600.Messages.MIREC;
    using Unversioned.Messages.MIREC;

    // Third parties
    using AutoMapper;
    using AutoMapper.Configuration;

    public static class ReconciliationAdviceFileRequestMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ReconciliationAdviceFileRequestMessage, ReconcilationAdviceFileRequest>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.RafRequest.AcquirerId))
                .ForMember(x => x.Ep2SpecVersion, opt => opt.MapFrom(y => y.Ep2SpecVersion))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.RafRequest.MerchantId))
                .ForMember(x => x.PeriodEndDate, opt => opt.MapFrom(y => y.RafRequest.PeriodEndDate))
                .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.RafRequest.PmsId))
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.RafRequest.MessageNumber));

            // ParentContainer and Ep2Extensions are ignored, so they get no value from this map.
            // RafRequest gets the source object itself, which AutoMapper converts with the
            // ReconcilationAdviceFileRequest-to-RafRequest map below.
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.RafRequest, opt => opt.MapFrom(y => y));

            // Only ParentContainer is ignored, so every other RafRequest member is matched to the
            // flat request by name.
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, RafRequest>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
