/*
 * Registers the AutoMapper maps between the unversioned ReconciliationAdviceFileResponse and the
 * 0730 ReconciliationAdviceFileResponseMessage, which wraps a nested 0730 response body. Going to
 * the unversioned side, only Ep2Extensions and MessageNumber come from the body, and the header is
 * skipped. Going to the message, the whole source object passes through the third map to build the
 * body.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Messages.MIREC;
using System.Xml.Serialization;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.Extensions;
using ReconciliationAdviceFileResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC.ReconciliationAdviceFileResponse;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages.MIREC
{
	using Container = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
	public class ReconciliationAdviceFileResponseMapping
	{
	    public static void CreateMap(MapperConfigurationExpression mapperCfg)
	    {
			// Members not named here are matched by name against the outer message.
			// ReconciliationAdviceFileHeader is left unset.
			mapperCfg.CreateMap<ReconciliationAdviceFileResponseMessage, ReconciliationAdviceFileResponse>()
			    .ForMember(dest => dest.Ep2Extensions, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.Ep2Extensions))
			    .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ReconciliationAdviceFileResponse.MessageNumber)).ForMember(dest => dest.ReconciliationAdviceFileHeader, opt => opt.Ignore());
			mapperCfg.CreateMap<ReconciliationAdviceFileResponse, ReconciliationAdviceFileResponseMessage>()
			    .ForMember(dest => dest.Ep2Extensions, opt=> opt.Ignore())
				.ForMember(dest => dest.ParentContainer, opt=> opt.Ignore())
				.ForMember(dest => dest.ReconciliationAdviceFileResponse, opt => opt.MapFrom(src => src));
			// The prefix is required because the alias above binds the bare name to the
			// unversioned type. Source detail is never copied, because every mapped body gets a
			// new empty ReconciliationAdviceFileDetail.
			mapperCfg.CreateMap<ReconciliationAdviceFileResponse, _0730.Messages.MIREC.ReconciliationAdviceFileResponse>()
			    .ForMember(dest => dest.ParentContainer, opt => opt.Ignore()).ForMember(dest => dest.ReconciliationAdviceFileDetail, opt => opt.MapFrom(src => new Container.ReconciliationAdviceFileDetail()));
		}
	}
}
