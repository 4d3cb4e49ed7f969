/*
 * Registers AutoMapper maps that convert the reconciliation advice file request in both
 * directions. One side is the versioned 0700 message, whose fields sit inside a nested RafRequest.
 * The other side is the flat unversioned request. The caller passes in the configuration
 * expression, and all three maps are added to it.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UMSG = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using VMSG = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MIREC;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.MIREC
{
  public static class ReconciliationAdviceFileRequestMapping
  {
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
        // Flattens the versioned message. Ep2SpecVersion is read from the message itself, and
        // every other listed field comes from its nested RafRequest.
        mapperCfg.CreateMap<VMSG.ReconciliationAdviceFileRequestMessage, UMSG.ReconcilationAdviceFileRequest>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.RafRequest.AcquirerId))
                .ForMember(x => x.Ep2SpecVersion, opt => opt.MapFrom(y => y.Ep2SpecVersion))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.RafRequest.MerchantId))
                .ForMember(x => x.PeriodEndDate, opt => opt.MapFrom(y => y.RafRequest.PeriodEndDate))
                .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.RafRequest.PmsId))
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.RafRequest.MessageNumber));

        // RafRequest is built from the whole flat request, which AutoMapper resolves through the
        // map registered below. ParentContainer and Ep2Extensions are left unset on the message.
        mapperCfg.CreateMap<UMSG.ReconcilationAdviceFileRequest, VMSG.ReconciliationAdviceFileRequestMessage>()
        .ForMember(x => x.ParentContainer, opt => opt.Ignore())
        .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
        .ForMember(x => x.RafRequest, opt => opt.MapFrom(y => y));

        // Fills the nested RafRequest by matching member names. ParentContainer is left unset.
        mapperCfg.CreateMap<UMSG.ReconcilationAdviceFileRequest, VMSG.RafRequest>()
        .ForMember(x => x.ParentContainer, opt => opt.Ignore());
    }

  }
}
