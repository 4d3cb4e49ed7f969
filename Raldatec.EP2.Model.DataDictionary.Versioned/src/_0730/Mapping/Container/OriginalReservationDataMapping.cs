using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using versioned = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
	/// <summary>
	/// Defines the mapping for the <see cref="versioned.OriginalReservationData"/> class.
	/// </summary>
	public static class OriginalReservationDataMapping
	{
		/// <summary>
		/// Creates the mapping for the the <see cref="versioned.OriginalReservationData"/> class.
		/// </summary>
		/// <param name="mapperCfg">The <see cref="MapperConfigurationExpression"/>.</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Members map by name with no custom conversion.
			mapperCfg.CreateMap<versioned.OriginalReservationData, unversioned.OriginalReservationData>();
			
			// Parent link and extensions exist only on the versioned class, so they are ignored
			// and remain unset after mapping.
			mapperCfg.CreateMap<unversioned.OriginalReservationData, versioned.OriginalReservationData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
		}
	}
}
