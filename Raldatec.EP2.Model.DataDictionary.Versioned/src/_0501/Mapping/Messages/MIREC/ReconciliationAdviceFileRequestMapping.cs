/*
 * Registers AutoMapper conversions in both directions between the 0501 reconciliation advice file
 * request message and its unversioned form. Reading flattens fields from the nested RafRequest
 * onto the flat unversioned object. Writing wraps the flat object back into a RafRequest, and the
 * third map does that inner step.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.MIREC
{
    public static class ReconciliationAdviceFileRequestMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Ep2SpecVersion is read from the message itself, while each other listed member comes
            // from the nested RafRequest.
            mapperCfg.CreateMap<_0501.Messages.MIREC.ReconciliationAdviceFileRequestMessage, DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.RafRequest.AcquirerId))
                .ForMember(x => x.Ep2SpecVersion, opt => opt.MapFrom(y => y.Ep2SpecVersion))
                .ForMember(x => x.MerchantId,opt => opt.MapFrom(y=>y.RafRequest.MerchantId))
                .ForMember(x =>x.PeriodEndDate,opt => opt.MapFrom(y=>y.RafRequest.PeriodEndDate))
                .ForMember(x =>x.PmsId, opt => opt.MapFrom(y => y.RafRequest.PmsId))
                .ForMember(x =>x.MessageNumber,opt => opt.MapFrom(y=> y.RafRequest.MessageNumber))
                ;


            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest,
                    _0501.Messages.MIREC.ReconciliationAdviceFileRequestMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.RafRequest, opt => opt.MapFrom(y => y))
                ;


            // ParentContainer is ignored here as on the message; the remaining RafRequest members
            // are matched by name.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest, _0501.Messages.MIREC.RafRequest>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                ;
        }
    }
}
