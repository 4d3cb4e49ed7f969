/*
 * Registers AutoMapper maps both ways between the 0520 and unversioned e-commerce terminal
 * application config containers.
 */
using System.Linq;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
	public class TerminalApplicationConfigDataECommerceMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// InstallmentCapability is ignored on the unversioned side, so it gets no value from a
			// 0520 source.
			mapperCfg.CreateMap<_0520.Container.TerminalApplicationConfigDataECommerce, Unversioned.Container.TerminalApplicationConfigDataECommerce>()
				.ForMember(x => x.InstallmentCapability, opt => opt.Ignore());

			// Toward 0520, only the first two elements of ApplicationTrxFunctionsBitmap are copied
			// through Take(2). A four-element source therefore yields a two-element array, and a
			// shorter source is copied whole.
			mapperCfg.CreateMap<Unversioned.Container.TerminalApplicationConfigDataECommerce, _0520.Container.TerminalApplicationConfigDataECommerce>()
				.ForMember(x => x.Ep2Extensions,   opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()));
		}
	}
}
