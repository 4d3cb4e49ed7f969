/*
 * Registers AutoMapper maps in both directions between the versioned 0520 reconciliation advice
 * file request message and the unversioned request. Reading flattens the fields of the nested
 * RafRequest onto the flat type. Writing passes the flat object into RafRequest through the third
 * map, so that map must be registered in the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;
using Versioned = Raldatec.EP2.Model.DataDictionary.Versioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.MIREC
{
    public static class ReconciliationAdviceFileRequestMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Apart from Ep2SpecVersion, each field is read from the nested RafRequest element
            // rather than from the outer message.
            mapperCfg.CreateMap<Versioned._0520.Messages.MIREC.ReconciliationAdviceFileRequestMessage, Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.RafRequest.AcquirerId))
                .ForMember(x => x.Ep2SpecVersion, opt => opt.MapFrom(y => y.Ep2SpecVersion))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.RafRequest.MerchantId))
                .ForMember(x => x.PeriodEndDate, opt => opt.MapFrom(y => y.RafRequest.PeriodEndDate))
                .ForMember(x => x.PmsId, opt =>  opt.MapFrom(y => y.RafRequest.PmsId))
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.RafRequest.MessageNumber));

            // MapFrom(y => y) hands the whole flat object to the RafRequest map below, while
            // Ep2Extensions and ParentContainer on the outer message get no value.
            mapperCfg.CreateMap< Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest, Versioned._0520.Messages.MIREC.ReconciliationAdviceFileRequestMessage>()
                .ForMember(x=>x.Ep2Extensions, opt=>opt.Ignore())
                .ForMember(x=>x.ParentContainer, opt=>opt.Ignore())
                .ForMember(x=>x.RafRequest, opt=>opt.MapFrom(y=>y));

            // Every RafRequest member other than ParentContainer is filled by matching names on
            // the flat request.
            mapperCfg.CreateMap<Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest, Versioned._0520.Messages.MIREC.RafRequest>()
                .ForMember(x=>x.ParentContainer, opt=>opt.Ignore());
        }
    }
}
