/*
 * Registers AutoMapper maps for the 0610 reconciliation advice file response, whose content sits
 * inside a nested ReconciliationAdviceFileResponse element. Toward the unversioned response,
 * Ep2Extensions and MessageNumber are read from that nested element.
 * ReconciliationAdviceFileHeader is ignored and stays unset. Toward the versioned message, the
 * flat response is passed whole to a second map that builds the nested element.
 */
using Out=Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;

using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using System.Linq;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.MIREC
{
    using AutoMapper;
    using AutoMapper.Configuration;

    public class ReconciliationAdviceFileResponseMapping
    {
        /// <summary>
        /// Registers the versioned-to-unversioned map and two unversioned-to-versioned maps. The
        /// message-level map relies on the element-level map to fill
        /// ReconciliationAdviceFileResponse.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            
            // conversions from Versioned to Unversioned structures
            mapperCfg.CreateMap<ReconciliationAdviceFileResponseMessage, Out.ReconciliationAdviceFileResponse>()
              .ForMember(
                  dest => dest.Ep2Extensions,
                  opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions)
                  )
              .ForMember(
                  dest => dest.MessageNumber,
                  opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber)
                  )
              .ForMember(
                  dest => dest.ReconciliationAdviceFileHeader,
                  opt => opt.Ignore()
                  );
                 

            // conversions from Unversioned to versioned structures
            mapperCfg.CreateMap<Out.ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponseMessage>()
              .ForMember(
                  dest => dest.ParentContainer,
                  opt => opt.Ignore()
              )
              .ForMember(
                  dest => dest.Ep2Extensions,
                  opt => opt.Ignore()
                  )
                .ForMember(
                    dest => dest.ReconciliationAdviceFileResponse,
                    opt => opt.MapFrom(src => src) 
                );
            // ParentContainer is left unset. ReconciliationAdviceFileDetail is always a newly
            // constructed ReconciliationAdviceFileDetail rather than data taken from the source.
            // Any other members are filled by AutoMapper's matching of property names.
            mapperCfg.CreateMap<Out.ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponse>()
              .ForMember(
                  dest => dest.ParentContainer,
                  opt => opt.Ignore()
                  )
                .ForMember(
                    dest => dest.ReconciliationAdviceFileDetail,
                    opt => opt.MapFrom(src => new ReconciliationAdviceFileDetail())
                );
        }
    }
}
