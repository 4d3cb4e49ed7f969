/*
 * Registers AutoMapper maps that convert the reconciliation advice file response in both
 * directions. One side is the versioned 0700 message, which wraps a nested
 * ReconciliationAdviceFileResponse element. The other side is the unversioned response. Going to
 * the versioned form, the one flat response fills both the outer message and, through the third
 * map, the inner element.
 */
using Raldatec.EP2.Model.Extensions;
using AutoMapper;
using AutoMapper.Configuration;
using UMSG = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using VMSG = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.MIREC;
using UCON = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VCON = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using VCOM = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.MIREC
{
    public class ReconciliationAdviceFileResponseMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Extensions and message number are taken from the inner element. Other members map by
            // name from the outer message. ReconciliationAdviceFileHeader is ignored, so it is not
            // set by this map.
            mapperCfg.CreateMap<VMSG.ReconciliationAdviceFileResponseMessage, UMSG.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber))
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());

            // Extensions are not set on the outer message. They are carried only on the inner
            // element, which the next map builds from the whole source.
            mapperCfg.CreateMap<UMSG.ReconciliationAdviceFileResponse, VMSG.ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => opt.MapFrom(src => src));

            // ReconciliationAdviceFileDetail is always a freshly constructed detail, not anything
            // read from the source.
            mapperCfg.CreateMap<UMSG.ReconciliationAdviceFileResponse, VMSG.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDetail, opt => opt.MapFrom(src => new VCON.ReconciliationAdviceFileDetail()));
        }

    }
}
