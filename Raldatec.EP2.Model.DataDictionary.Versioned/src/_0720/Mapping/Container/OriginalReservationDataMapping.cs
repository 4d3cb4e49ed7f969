using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using dde_container_unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using common_container_versioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    /// <summary>
    /// OriginalReservationData to unversioned OriginalReservationData mapping definition
    /// </summary>
    public static class OriginalReservationDataMapping
    {
		/// <summary>
		/// Create AutoMapper mapping between versioned and unversioned OriginalReservationData containers
		/// </summary>
		/// <param name="mapperCfg">AutoMapper MapperConfigurationExpression</param>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Forward map copies all same-named reservation fields by convention, with no
			// conversion of any member.
			mapperCfg.CreateMap<OriginalReservationData, dde_container_unversioned.OriginalReservationData>();
			// Reverse map ignores Ep2Extensions and ParentContainer, which the unversioned
			// reservation data does not carry, so they stay at the new object's defaults.
			mapperCfg.CreateMap<dde_container_unversioned.OriginalReservationData, OriginalReservationData>()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
	}
}
