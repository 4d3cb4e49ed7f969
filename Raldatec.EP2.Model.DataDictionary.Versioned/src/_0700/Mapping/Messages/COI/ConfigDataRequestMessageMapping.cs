/*
 * Sets up AutoMapper maps that convert a COI config data request between the versioned 0700
 * message wrapper and the unversioned ConfigDataRequest model, in both directions. Going forward,
 * each unversioned field is read from the wrapper's nested ConfigDataRequest. ContactlessKernelId
 * is ignored, so it keeps whatever value the destination starts with.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedCOI = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using VersionedCOI = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.COI
{
	/// <summary>
	/// Holds no state; its one method adds maps to a configuration that the caller owns.
	/// </summary>
	public static class ConfigDataRequestMessageMapping
	{
		/// <summary>
		/// Call this before the mapper is built from mapperCfg. The backward map fills the
		/// wrapper's nested ConfigDataRequest from the whole source object, and that step needs the
		/// third map, from unversioned to versioned ConfigDataRequest, on the same configuration.
		/// ParentContainer and Ep2Extensions are ignored in both reverse maps, so they are not
		/// filled from the unversioned model.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{

            //--- Forward Mapping: ConfigDataRequestMessage ---> ConfigDataRequest

		    mapperCfg.CreateMap<ConfigDataRequestMessage, UnversionedCOI.ConfigDataRequest>()
                      .ForMember(dst => dst.AcquirerId,
		                 opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
		       .ForMember(dst => dst.CommunicationType,
		                 opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))
		       .ForMember(dst => dst.ConfigDataObject,
		                 opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
		       .ForMember(dst => dst.ContactlessKernelId,
		                 opt => opt.Ignore())
		       .ForMember(dst => dst.DataRequestType,
		                 opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))
		       .ForMember(dst => dst.MerchantId,
		                 opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId))
		       .ForMember(dst => dst.MessageNumber,
		                 opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
		       .ForMember(dst => dst.SCId,
		                 opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
		       .ForMember(dst => dst.TerminalId,
		                 opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId));

            //--- Backward Mapping: ConfigDataRequest ---> ConfigDataRequestMessage

		    mapperCfg.CreateMap<UnversionedCOI.ConfigDataRequest, ConfigDataRequestMessage>()
		       .ForMember(dst => dst.ParentContainer,
                          opt => opt.Ignore())
		       .ForMember(dst => dst.Ep2Extensions,
                          opt => opt.Ignore())
		       .ForMember(dst => dst.ConfigDataRequest,
		                 opt => opt.MapFrom(src => src));
		    
            //--- Forward Mapping: ConfigDataRequest ---> ConfigDataRequest

		    mapperCfg.CreateMap<UnversionedCOI.ConfigDataRequest, VersionedCOI.ConfigDataRequest>()
		       .ForMember(dst => dst.ParentContainer,
                          opt => opt.Ignore())
		       .ForMember(dst => dst.Ep2Extensions,
                          opt => opt.Ignore());
		}
	}
}
