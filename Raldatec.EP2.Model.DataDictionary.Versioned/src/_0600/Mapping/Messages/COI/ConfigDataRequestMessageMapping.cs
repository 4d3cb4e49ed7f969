using AutoMapper;
using AutoMapper.Configuration;
using UnverDataObjects = Raldatec.EP2.Model.DataDictionary.Unversioned;
using VerDataObjects = Raldatec.EP2.Model.DataDictionary.Versioned._0600;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.COI {
    /// <summary>
    /// Static class that creates mappings between versioned and unversioned ConfigDataRequestMessage objects.
    /// </summary>
    public static class ConfigDataRequestMessageMapping {
        #region Public methods
        /// <summary>
        /// Creates the AutoMapping between versioned and unversioned <see cref="VerDataObjects.Messages.COI.ConfigDataRequestMessage"/> object.
        /// </summary>
        /// <param name="mapperCfg">The AutoMapper mapper configuration.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
            // Map versioned ConfigDataRequestMessage object to unversioned ConfigDataRequest object
            mapperCfg.CreateMap<VerDataObjects.Messages.COI.ConfigDataRequestMessage, UnverDataObjects.Messages.COI.ConfigDataRequest>().ForMember(
                dst => dst.AcquirerId,
                opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId)
            ).ForMember(
                dst => dst.CommunicationType,
                opt => opt.MapFrom(src => src.ConfigDataRequest.CommunicationType)
            ).ForMember(
                dst => dst.ConfigDataObject,
                opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject)
            ).ForMember(
                dst => dst.ContactlessKernelId,
                opt => opt.Ignore()
            ).ForMember(
                dst => dst.DataRequestType,
                opt => opt.MapFrom(src => src.ConfigDataRequest.DataRequestType)
            ).ForMember(
                dst => dst.MerchantId,
                opt => opt.MapFrom(src => src.ConfigDataRequest.MerchantId)
            ).ForMember(
                dst => dst.MessageNumber,
                opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber)
            ).ForMember(
                dst => dst.SCId,
                opt => opt.MapFrom(src => src.ConfigDataRequest.SCId)
            ).ForMember(
                dst => dst.TerminalId,
                opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId)
            );

            // Map unversioned ConfigDataRequest object to versioned ConfigDataRequestMessage object
            mapperCfg.CreateMap<UnverDataObjects.Messages.COI.ConfigDataRequest, VerDataObjects.Messages.COI.ConfigDataRequestMessage>().ForMember(
                dst => dst.ConfigDataRequest,
                opt => opt.MapFrom(src => src)
            ).ForMember(
                dst => dst.ParentContainer,
                opt => opt.Ignore()
            ).ForMember(
                dst => dst.Ep2Extensions,
                opt => opt.Ignore()
            );

            // Map unversioned ConfigDataRequest object to versioned ConfigDataRequest object
            mapperCfg.CreateMap<UnverDataObjects.Messages.COI.ConfigDataRequest, VerDataObjects.Messages.COI.ConfigDataRequest>().ForMember(
                dst => dst.ParentContainer,
                opt => opt.Ignore()
            ).ForMember(
                dst => dst.Ep2Extensions,
                opt => opt.Ignore()
            );
        }
        #endregion
    }
}
