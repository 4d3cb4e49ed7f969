/*
 * Registers AutoMapper maps between the versioned response message, which wraps a
 * ReconciliationAdviceFileResponse element, and the unversioned response aliased
 * ReconciliationAdviceFile. Reading into the unversioned form lifts extensions and message number
 * out of the nested element and leaves the header unset. Writing to the versioned form passes the
 * whole unversioned object to the third map, which fills the nested element.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.MIREC;
using Raldatec.EP2.Model.Extensions;
using AutoMapper;
using AutoMapper.Configuration;
using ReconciliationAdviceFile = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;
using ReconciliationAdviceFileContainer =
    Raldatec.EP2.Model.DataDictionary.Unversioned.Container.ReconciliationAdviceFileHeader;
using Ep2ExtensionElement = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.MIREC
{
    public class ReconciliationAdviceFileResponseMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The header is ignored here, so the unversioned result gets no
            // ReconciliationAdviceFileHeader from this map.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponseMessage, ReconciliationAdviceFile>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions))
                .ForMember(dest => dest.MessageNumber,
                           opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber))
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());

            // Outer Ep2Extensions stays unset; the nested element receives members matched by name
            // through the third map instead.
            mapperCfg.CreateMap<ReconciliationAdviceFile, ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileResponse,
                           opt => opt.MapFrom(src => src));

            // The detail is set to a new, default ReconciliationAdviceFileDetail each time, so no
            // source data reaches it through this map.
            mapperCfg.CreateMap<ReconciliationAdviceFile, ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDetail,
                           opt => opt.MapFrom(src => new ReconciliationAdviceFileDetail()));
        }
    }
}
