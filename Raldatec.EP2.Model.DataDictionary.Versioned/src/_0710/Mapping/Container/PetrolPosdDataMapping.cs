/*
 * Wires up mapping in each direction between the _0710 PetrolPosdData container and its
 * unversioned form within the given configuration expression.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
	public static class PetrolPosdDataMapping
	{
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			var mapping = mapperCfg
				.CreateMap<Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.PetrolPosdData, Raldatec.EP2.Model.DataDictionary.Unversioned.Container.PetrolPosdData>();

			// Ep2Extensions and ParentContainer are ignored, so a mapped versioned object keeps
			// their existing or default values.
			var rev = mapperCfg
				.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.PetrolPosdData, Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container.PetrolPosdData>()
				.ForMember(
					x => x.ParentContainer,
					opt => opt.Ignore())
				.ForMember(
					x => x.Ep2Extensions,
					opt => opt.Ignore());
		}
	}
}
