/*
 * Registers two-way AutoMapper maps between the unversioned AcquirerConfigData and the 0510
 * container class of the same name. The unversioned side has Format1 and Format2 members for each
 * public key, while the 0510 side has a single AuthPublicKey and DataSubPublicKey. In both
 * directions the single key is paired only with the Format1 member. Each ignored destination
 * member is left untouched by the map, and AutoMapper configuration validation does not report it
 * as unmapped.
 */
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
	/// Mapping for AcquirerConfigData
	/// 
	/// 	
	/// Version	Layout	Tag	Length	Description	Format
	/// 0510	M	 	variable	Acquirer Card Issuance Configuration	Constructed TLV encoded container
	/// </summary>
	public static class AcquirerConfigDataMapping
	{
		/// <summary>
		/// Adds both directions to the given configuration expression, so it must run before that
		/// expression is used to build the mapper.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Unversioned to 0510: a Format2 key value is never copied. ParentContainer and
			// Ep2Extensions are not filled from the source.
			mapperCfg.CreateMap<AcquirerConfigData, _0510.Container.AcquirerConfigData>()
				.ForMember(x => x.ParentContainer, opt => { opt.Ignore(); })
				.ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
				.ForMember(x => x.AuthPublicKey, opt => { opt.MapFrom(y => y.AuthPublicKeyFormat1); })
				.ForMember(x => x.DataSubPublicKey, opt => { opt.MapFrom(y => y.DataSubPublicKeyFormat1); })
			;
			// 0510 to unversioned: the Format2 keys and the key PAN receipt and transaction
			// certificate list members keep whatever the new destination object already holds.
			mapperCfg.CreateMap<_0510.Container.AcquirerConfigData, AcquirerConfigData>()
				.ForMember(dst => dst.AuthPublicKeyFormat1, opt => { opt.MapFrom(src => src.AuthPublicKey); })
				.ForMember(dst => dst.AuthPublicKeyFormat2, opt => { opt.Ignore(); })
				.ForMember(dst => dst.DataSubPublicKeyFormat1, opt => { opt.MapFrom(src => src.DataSubPublicKey); })
				.ForMember(dst => dst.DataSubPublicKeyFormat2, opt => { opt.Ignore(); })
				.ForMember(dst => dst.KeyPANReceiptAcquirerIndex, opt => { opt.Ignore(); })
				.ForMember(dst => dst.KeyPANReceiptDOL, opt => { opt.Ignore(); })
				.ForMember(dst => dst.KeyPANReceiptDOLIndex, opt => { opt.Ignore(); })
				.ForMember(dst => dst.StaticKeyPanReceiptIndex, opt => { opt.Ignore(); })
				.ForMember(dst => dst.StaticKeyPanReceipt, opt => { opt.Ignore(); })
				.ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListFollowOn, opt => { opt.Ignore(); })
				.ForMember(dst => dst.AcquirerTransactionCertificateDataObjectListReservation, opt => { opt.Ignore(); })
			;



		}
		#endregion /* Class */
	}
}
