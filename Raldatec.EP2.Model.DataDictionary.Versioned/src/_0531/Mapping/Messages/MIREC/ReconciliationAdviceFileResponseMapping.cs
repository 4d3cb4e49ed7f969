/*
 * Registers AutoMapper maps between the version 0531 MIREC reconciliation advice file response
 * message and the unversioned response. Going to the unversioned form, the message number and
 * extensions are read from the nested response object. Going back, the unversioned object is
 * placed into that nested response through a second map. The maps apply only to mappers built from
 * the configuration expression passed to CreateMap.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using System;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Messages.MIREC;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.MIREC
{
    public class ReconciliationAdviceFileResponseMapping
    {
        /// <summary>
        /// ReconciliationAdviceFileHeader is ignored on the way in, so the unversioned response
        /// keeps its default header. Ep2Extensions also has an asymmetry: it is taken from the
        /// inner response, and it is ignored on the outer message when mapping back.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //Version to unversioned
            mapperCfg.CreateMap<Model.DataDictionary.Versioned._0531.Messages.MIREC.ReconciliationAdviceFileResponseMessage, Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber))
                .ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());

            //Unversioned to version
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse, Model.DataDictionary.Versioned._0531.Messages.MIREC.ReconciliationAdviceFileResponseMessage>()
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => opt.MapFrom(src => src));

            // The detail is always a new, empty ReconciliationAdviceFileDetail, so no detail
            // content is carried from the unversioned response into the versioned one.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse, Model.DataDictionary.Versioned._0531.Messages.MIREC.ReconciliationAdviceFileResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.ReconciliationAdviceFileDetail, opt => opt.MapFrom(src => new ReconciliationAdviceFileDetail()));
        }
    }
}
