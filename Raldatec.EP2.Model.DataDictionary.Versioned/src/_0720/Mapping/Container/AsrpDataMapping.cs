using AutoMapper.Configuration;
using ABD = Raldatec.EP2.Model.DataDictionary.Versioned._0720;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
	/// <summary>
	/// Mappings for container: AsrpData
	/// </summary>
	public static class AsrpDataMapping
	{
		/// <summary>
		/// Registers both directions for AsrpData. Only the release-specific target skips members,
		/// so the neutral model receives every matching property.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// AsrpData To Unversioned AsrpData
			mapperCfg.CreateMap<ABD.Container.AsrpData, Unversioned.Container.AsrpData>();

			// Unversioned ASRP Data to Versioned
			mapperCfg.CreateMap<Unversioned.Container.AsrpData, ABD.Container.AsrpData>()

				.ForMember(x => x.ParentContainer, 
					opt => 
					{
						// The parent link is left unset on the release-specific copy; the caller
						// attaches it.
						opt.Ignore();
					})

				.ForMember(x => x.Ep2Extensions,
					opt =>
					{
						opt.Ignore();
					});
		}
	}
}
