/*
 * Registers AutoMapper maps in both directions between the 0610 reconciliation advice file request
 * message and the flat unversioned request. In the message, the fields sit inside a nested
 * RafRequest element. Toward the unversioned side, each field is lifted out of RafRequest, except
 * Ep2SpecVersion, which is read from the message itself. Toward the versioned side, the whole flat
 * object goes through a separate flat-to-RafRequest map, which rebuilds the nested element by
 * matching property names.
 */
using In = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.MIREC
{
    using Model.DataDictionary.Unversioned.Messages.MIREC;
    using AutoMapper;
    using AutoMapper.Configuration;

    public static class ReconciliationAdviceFileRequestMapping
    {
        /// <summary>
        /// Adds three maps to the given expression: message to flat, flat to message, and flat to
        /// the RafRequest element that the second map depends on. It must run before a mapper
        /// configuration is built from this expression.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // message
            mapperCfg.CreateMap<ReconciliationAdviceFileRequestMessage,
                In.ReconcilationAdviceFileRequest>(
                    )
                .ForMember(x => x.AcquirerId,
                    opt =>
                        opt.MapFrom(
                            y => y.RafRequest.AcquirerId))
                .ForMember(x => x.Ep2SpecVersion,
                    opt =>
                        opt.MapFrom(
                            y => y.Ep2SpecVersion))
                .ForMember(x => x.MerchantId,
                    opt =>
                        opt.MapFrom(
                            y => y.RafRequest.MerchantId))
                .ForMember(x => x.PeriodEndDate,
                    opt =>
                        opt.MapFrom(
                            y => y.RafRequest.PeriodEndDate))
                .ForMember(x => x.PmsId,
                    opt =>
                        opt.MapFrom(
                            y => y.RafRequest.PmsId))
                .ForMember(x => x.MessageNumber,
                    opt =>
                        opt.MapFrom(
                            y => y.RafRequest.MessageNumber));
            // ParentContainer and Ep2Extensions are ignored, so mapping never sets them.
            // RafRequest is mapped from the source object as a whole, which sends it through the
            // flat-to-RafRequest map registered below.
            mapperCfg.CreateMap<In.ReconcilationAdviceFileRequest,
                ReconciliationAdviceFileRequestMessage>()
                .ForMember(
                    x => x.ParentContainer,
                    opt => opt.Ignore())
                .ForMember(
                    x => x.Ep2Extensions,
                    opt => opt.Ignore())
                .ForMember(x => x.RafRequest,
                    opt =>
                        opt.MapFrom(
                            y => y));
            //elements
            mapperCfg.CreateMap<In.ReconcilationAdviceFileRequest,
                RafRequest>()
                .ForMember(
                    x => x.ParentContainer,
                    opt => opt.Ignore());
        }
    }
}
