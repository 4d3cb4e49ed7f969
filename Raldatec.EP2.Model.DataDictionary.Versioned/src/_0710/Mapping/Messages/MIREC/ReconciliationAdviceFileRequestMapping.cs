/*
 * Registers AutoMapper maps in both directions between the versioned request message, which nests
 * its fields under RafRequest, and the flat unversioned request. Toward the flat type, each field
 * is lifted out of RafRequest, except Ep2SpecVersion, which comes from the message itself. In the
 * other direction, RafRequest is built from the whole flat object through the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MIREC;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.MIREC
{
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

            // ParentContainer and Ep2Extensions are ignored because nothing in the flat request
            // fills them. Passing the source itself to RafRequest makes AutoMapper use the map
            // below.
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.RafRequest, opt => opt.MapFrom(y => y));

            // Only ParentContainer is ignored, so every other RafRequest member is filled by
            // matching names on the flat request.
            mapperCfg.CreateMap<ReconcilationAdviceFileRequest, RafRequest>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
