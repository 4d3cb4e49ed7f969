using AutoMapper.Configuration;
using ABD = Raldatec.EP2.Model.DataDictionary.Versioned._0720;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
	/// <summary>
	/// Mappings for container: AutomatedAddressVerification
	/// </summary>
	public static class AutomatedAddressVerificationMapping
	{
		/// <summary>
		/// Registers both directions for address verification. Only the mapping into the release
		/// 07.20 model leaves members out.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Unversioned Automated Address Verification to Versioned
			mapperCfg.CreateMap<Unversioned.Container.AutomatedAddressVerification, ABD.Container.AutomatedAddressVerification>()

				.ForMember(x => x.ParentContainer,
					opt =>
					{
						// The parent link is not carried over; the release-specific object starts
						// without a parent.
						opt.Ignore();
					})

				.ForMember(x => x.Ep2Extensions,
					opt =>
					{
						// Protocol extensions stay empty on the release-specific copy.
						opt.Ignore();
					});

			// Versioned to Unversioned Automated Address Verification 
			mapperCfg.CreateMap<ABD.Container.AutomatedAddressVerification, Unversioned.Container.AutomatedAddressVerification>();
		}
	}
}
