/*
 * Registers AutoMapper maps between the versioned response message, whose content sits in a nested
 * response object, and the unversioned response. Toward the unversioned type, the extensions and
 * message number are read from the nested object. In the other direction, that nested object is
 * built from the whole unversioned response through the last map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Messages.MIREC;
using ReconciliationAdviceFileResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.MIREC
{
    public class ReconciliationAdviceFileResponseMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // The header is ignored, so it keeps its default after mapping.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponseMessage, ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber))
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());

            // The outer Ep2Extensions stays unset. Extensions reach the nested object by name
            // matching in the map below.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => opt.MapFrom(src => src));

            // The full namespace is needed because the alias makes the short name mean the
            // unversioned type. Detail is always a new empty instance, never copied from the
            // source.
            mapperCfg.CreateMap<ReconciliationAdviceFileResponse, DataDictionary.Versioned._0710.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDetail, opt => opt.MapFrom(src => new ReconciliationAdviceFileDetail()));
        }
    }
}
