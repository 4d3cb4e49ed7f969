/*
 * Registers two-way AutoMapper maps between the version 0531 MIREC reconciliation advice file
 * request message and the flat unversioned ReconcilationAdviceFileRequest. Fields that sit inside
 * the nested RafRequest are lifted to the top level one way and pushed back into a RafRequest the
 * other way, with the third map doing that inner fill.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.MIREC
{
    public static class ReconciliationAdviceFileRequestMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every field but Ep2SpecVersion is read from RafRequest, while Ep2SpecVersion comes
            // from the outer message.
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0531.Messages.MIREC.ReconciliationAdviceFileRequestMessage, DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest>()
             .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.RafRequest.AcquirerId))
             .ForMember(x => x.Ep2SpecVersion, opt => opt.MapFrom(y => y.Ep2SpecVersion))
             .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.RafRequest.MerchantId))
             .ForMember(x => x.PeriodEndDate, opt => opt.MapFrom(y => y.RafRequest.PeriodEndDate))
             .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.RafRequest.PmsId))
             .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.RafRequest.MessageNumber));

            // Passing the whole source as RafRequest makes AutoMapper use the map registered below
            // to build the nested object.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest, Model.DataDictionary.Versioned._0531.Messages.MIREC.ReconciliationAdviceFileRequestMessage>()
            .ForMember(x => x.ParentContainer, opt => opt.Ignore())
            .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
            .ForMember(x => x.RafRequest, opt => opt.MapFrom(y => y));

            // Members not named here match by name, and ParentContainer is ignored because the
            // unversioned request has no such back-reference.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.MIREC.ReconcilationAdviceFileRequest, Model.DataDictionary.Versioned._0531.Messages.MIREC.RafRequest>()
            .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
