/*
 * Registers AutoMapper maps between the 0510 ConfigDataRequestMessage wrapper, the unversioned
 * ConfigDataRequest and the 0510 inner ConfigDataRequest. Going from the message to the
 * unversioned request, each field is read out of the nested ConfigDataRequest. Going back, the
 * whole unversioned object is put into that nested property, which relies on the third map being
 * registered on the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI;
using UnversionedConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataRequest;
using VersionedConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Messages.COI.ConfigDataRequest;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.COI
{
    /// <summary>
    /// Mapping for ConfigDataRequest messages. We need to reuse the same
    /// unversioned structures but with versioned namespaces
    /// </summary>
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Adds the three maps to mapperCfg and returns nothing, so it has to run before a mapper
        /// is built from that configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region ConfigDataRequestMessage to Unversioned

            // ContactlessKernelId is ignored because no source value is mapped to it, so it keeps
            // the unversioned type's default.
            mapperCfg.CreateMap<ConfigDataRequestMessage, UnversionedConfigDataRequest>()
                .ForMember(dst => dst.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dst => dst.CommunicationType, opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType))
                .ForMember(dst => dst.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dst => dst.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dst => dst.DataRequestType, opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType))
                .ForMember(dst => dst.MerchantId, opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId))
                .ForMember(dst => dst.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
                .ForMember(dst => dst.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dst => dst.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId));
            #endregion

            #region Unversioned to ConfigDataRequestMessage
            // The message's ConfigDataRequest is filled from the entire source object through the
            // unversioned-to-versioned map below. ParentContainer and Ep2Extensions are left
            // unset.
            mapperCfg.CreateMap<UnversionedConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dst => dst.ConfigDataRequest,
                    opt => opt.MapFrom(src => src));
            #endregion

            #region Unversioned ConfigDataRequest to Versioned

            // The remaining members are matched by name, and the two ignored members have no
            // unversioned counterpart to copy from.
            mapperCfg.CreateMap<UnversionedConfigDataRequest, VersionedConfigDataRequest>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
            #endregion

        }
    }
}
