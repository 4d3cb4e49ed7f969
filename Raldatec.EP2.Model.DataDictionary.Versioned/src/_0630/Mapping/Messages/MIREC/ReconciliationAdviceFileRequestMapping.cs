/*
 * Sets up the two-way AutoMapper mapping between the reconciliation advice file request message,
 * whose fields sit in a nested RafRequest, and the flat ReconcilationAdviceFileRequest. Reading
 * flattens the nested fields. Writing rebuilds the nesting through a helper map from the flat type
 * to RafRequest. CreateMap must run on the configuration before a mapper is built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Messages.MIREC;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.MIREC
{
    public static class ReconciliationAdviceFileRequestMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<ReconciliationAdviceFileRequestMessage, ReconcilationAdviceFileRequest>()
                .ForMember(x => x.AcquirerId, opt =>
                {
                    opt.MapFrom(y => y.RafRequest.AcquirerId);
                })
                .ForMember(x => x.Ep2SpecVersion, opt =>
                {
                    // Unlike the other members, the spec version is read from the message itself,
                    // not from RafRequest.
                    opt.MapFrom(y => y.Ep2SpecVersion);
                })
                .ForMember(x => x.MerchantId, opt =>
                {
                    opt.MapFrom(y => y.RafRequest.MerchantId);
                })
                .ForMember(x => x.PeriodEndDate, opt =>
                {
                    opt.MapFrom(y => y.RafRequest.PeriodEndDate);
                })
                .ForMember(x => x.PmsId, opt =>
                {
                    opt.MapFrom(y => y.RafRequest.PmsId);
                })
                .ForMember(x => x.MessageNumber, opt =>
                {
                    opt.MapFrom(y => y.RafRequest.MessageNumber);
                });

            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.RafRequest, opt => opt.MapFrom(y => y));

            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, RafRequest>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
