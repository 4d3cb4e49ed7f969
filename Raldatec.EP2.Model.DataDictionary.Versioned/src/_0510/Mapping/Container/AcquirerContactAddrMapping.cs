using System;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
	#region Class
	/// <summary>
	/// Mapping for AcquirerContactAddr
	/// 
	/// 	
	/// Version	Layout	Tag	Length	Description	Format
	/// 0510	O	T 9F35	1	Acquirer Contact Address 
	///  	 	 	variable	Type 
	///  	 	 	1	Address Line 1 Length 
	///  	 	 	v1	Address Line 1 
	///  	 	 	1	Address Line 2 Length 
	///  	 	 	v2	Address Line 2 
	///  	 	 	1	Address Line 3 Length 
	///  	 	 	v3	Address Line 3 
	///  	 	 	1	Address Line 4 Length 
	///  	 	 	v4	Address Line 4 
	///  	 	 	1	Address Line 5 Length 
	///  	 	 	v5	Address Line 5 
	///  	 	 	1	Postal Code Length 
	///  	 	 	v6	Postal Code 
	///  	 	 	1	Country Name Length 
	///  	 	 	v7	Country Name 
	///  	 	 	1	User Type Flag 
	///  	 	 	v8	User Type 
	///  	 	 	1	Product User Type Length 
	///  	 	 	v9	Product User Type 
	///  	 	 	
	///  	 	 	 	Format: var.TLV		Constructed
	/// </summary>
	public static class AcquirerContactAddrMapping
	{
		/// <summary>
		/// Registers both directions between the unversioned contact address and the 0510
		/// container.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Members are matched by name only, so renaming a member on either side silently
			// leaves it unmapped in this direction.
			mapperCfg.CreateMap<_0510.Container.AcquirerContactAddress, AcquirerContactAddress>();
			// ParentContainer and Ep2Extensions belong only to the container and must be ignored,
			// or AutoMapper's configuration validation would report them as unmapped.
			mapperCfg.CreateMap<AcquirerContactAddress, _0510.Container.AcquirerContactAddress>()
				.ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
				.ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
			;


		}
		#endregion /* Class */
	}
}
