/*
 * Registers the AutoMapper maps between ReconciliationAdviceFileRequestMessage, whose request
 * fields sit in a nested RafRequest, and the flat ReconcilationAdviceFileRequest. The first map
 * lifts the nested fields to the top level. The reverse map rebuilds the nesting by handing the
 * whole flat object to the third map, which fills RafRequest by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MIREC;
using System.Xml.Serialization;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.MIREC
{
    public static class ReconciliationAdviceFileRequestMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Ep2SpecVersion is the only field read from the outer message. Every other field
            // comes from RafRequest.
            mapperCfg.CreateMap<ReconciliationAdviceFileRequestMessage, ReconcilationAdviceFileRequest>()
                .ForMember(x => x.AcquirerId, opt => opt.MapFrom(y => y.RafRequest.AcquirerId))
				.ForMember(x => x.Ep2SpecVersion, opt => opt.MapFrom(y => y.Ep2SpecVersion))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.RafRequest.MerchantId))
                .ForMember(x => x.PeriodEndDate, opt => opt.MapFrom(y => y.RafRequest.PeriodEndDate))
                .ForMember(x => x.PmsId, opt => opt.MapFrom(y => y.RafRequest.PmsId))
                .ForMember(x => x.MessageNumber, opt => opt.MapFrom(y => y.RafRequest.MessageNumber))
                .ForMember(x => x.Ep2Extensions, opt => opt.MapFrom(y => y.RafRequest.Ep2Extensions));
				
			// The message's own Ep2Extensions stays unset, so extensions reach the message only
			// inside RafRequest, through the map below.
			mapperCfg.CreateMap<ReconcilationAdviceFileRequest, ReconciliationAdviceFileRequestMessage>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.RafRequest, opt => opt.MapFrom(y => y))
				;

			// Members are copied where the names match. ParentContainer is ignored and left unset.
			mapperCfg.CreateMap<ReconcilationAdviceFileRequest, RafRequest>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
				
		}			
    }
}
