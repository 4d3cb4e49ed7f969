/*
 * Registers AutoMapper maps between the 0700 SICONFIG config data request message and the
 * unversioned ConfigDataRequest, in both directions. Inbound, fields are lifted out of the
 * message's nested request. Outbound, the whole unversioned object becomes that nested request
 * through the third map.
 */
#region NamespaceImports...

using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG;
using ConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using VersionedConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.SICONFIG.ConfigDataRequest;

#endregion

#region CodeBegin...

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class ConfigDataRequestMessageMapping
    {
        /// <summary>
        /// Call this on the configuration before a mapper is built from it.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each destination value is read from src.ConfigDataRequest rather than the envelope.
            // ContactlessKernelId is ignored, so it keeps its default after mapping.
            mapperCfg.CreateMap<ConfigDataRequestMessage, ConfigDataRequest>()
                // We always map all values, so that in the CanonicalDataDictionary, we 
                // can use localized data types, e.g. doubles vs floats.

                // ConfigDataRequest
                .ForMember(dest => dest.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dest => dest.AID, opt => opt.MapFrom(src => src.ConfigDataRequest.AID))
                .ForMember(dest => dest.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dest => dest.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dest => dest.RID, opt => opt.MapFrom(src => src.ConfigDataRequest.RID))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber))
                ;

            // ParentContainer and Ep2Extensions are ignored and stay unset. The nested
            // ConfigDataRequest is mapped from the source object itself, which needs the
            // ConfigDataRequest-to-VersionedConfigDataRequest map below to be in the same
            // configuration.
            mapperCfg.CreateMap<ConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataRequest, opt => opt.MapFrom(src => src))
                ;

            // ConfigDataRequest
            mapperCfg.CreateMap<ConfigDataRequest, VersionedConfigDataRequest>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                ;
        }
    }
}
#endregion // CodeBegin...
