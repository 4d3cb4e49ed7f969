/*
 * Registers two-way maps between the unversioned AcquirerInitServerData and its 0510 container,
 * passing the date fields through the supplied Ep2DateConverter. Reading from 0510 converts
 * ConfigurationActivationDate and DataLastChangeDate with ConvertToDateTimeOffset and copies
 * InitPublicKey into the Format1 key. Writing to 0510 converts ConfigurationActivationDate back
 * with Convert but ignores DataLastChangeDate.
 */
using System;
using System.Linq.Expressions;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
	#region Class
	/// <summary>
	/// Mapping for AcquirerInitServerData
	/// 
	/// 	
	/// Version	Layout	Tag	Length	Description	Format
	/// 0510	M	T 9F95	variable	Acquirer Card Issuance Init Server Public Key Data 	TLV primitive
	/// </summary>
	public static class AcquirerInitServerDataMapping
	{
		/// <summary>
		/// The converter is captured by the MapFrom lambdas and called on every mapping, not at
		/// registration, so it must remain usable for the mapper's lifetime.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
		{
			mapperCfg.CreateMap<_0510.Container.AcquirerInitServerData, AcquirerInitServerData>()
				.ForMember(x => x.ConfigurationActivationDate, opt => { opt.MapFrom(y => ep2DateConverter.ConvertToDateTimeOffset(y.ConfigurationActivationDate)); })
				.ForMember(x => x.AcquirerInitPublicKeyFormat1, opt => { opt.MapFrom(y => y.InitPublicKey); })
				.ForMember(x => x.AcquirerInitPublicKeyFormat2, opt => { opt.Ignore(); })
				.ForMember(dst => dst.DataLastChangeDate, opt => { opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)); })
			;
			// Because DataLastChangeDate is ignored here, a 0510 to unversioned to 0510 round trip
			// does not carry that date into the new container.
			mapperCfg.CreateMap<AcquirerInitServerData, _0510.Container.AcquirerInitServerData>()
				.ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
				.ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
				.ForMember(x => x.DataLastChangeDate, opt => { opt.Ignore(); })
				.ForMember(x => x.InitPublicKey, opt => { opt.MapFrom(y => y.AcquirerInitPublicKeyFormat1); })
				.ForMember(x => x.ConfigurationActivationDate, opt => { opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)); })
			;



		}
		#endregion /* Class */
	}
}
