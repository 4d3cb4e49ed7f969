/*
 * Registers AutoMapper maps between the versioned SICONFIG config data request message and the
 * unversioned request. The wrapper message is flattened by reading each field from its nested
 * ConfigDataRequest. The reverse direction rebuilds that nested object by using the third map.
 */
using AutoMapper;
using AutoMapper.Configuration;
using System.Linq.Expressions;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG;
using UnversionedConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataRequest;
using VersionedConfigDataRequest = Raldatec.EP2.Model.DataDictionary.Versioned._0530.Messages.SICONFIG.ConfigDataRequest;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Messages.SICONFIG
{
    public static class ConfigDataRequestMessageMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Each value is read through src.ConfigDataRequest, so the versioned fields reach the
            // flat unversioned request.
            mapperCfg.CreateMap<ConfigDataRequestMessage, UnversionedConfigDataRequest>()
                .ForMember(dest => dest.AcquirerId, opt => opt.MapFrom(src => src.ConfigDataRequest.AcquirerId))
                .ForMember(dest => dest.AID, opt => opt.MapFrom(src => src.ConfigDataRequest.AID))
                .ForMember(dest => dest.ConfigDataObject, opt => opt.MapFrom(src => src.ConfigDataRequest.ConfigDataObject))
                .ForMember(dest => dest.ContactlessKernelId, opt => opt.Ignore())
                .ForMember(dest => dest.RID, opt => opt.MapFrom(src => src.ConfigDataRequest.RID))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataRequest.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataRequest.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataRequest.MessageNumber));

            mapperCfg.CreateMap<UnversionedConfigDataRequest, ConfigDataRequestMessage>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                .ForMember(dest => dest.ConfigDataRequest, opt => opt.MapFrom(src => src));

            // The remaining members map by matching names, and ParentContainer and Ep2Extensions
            // are left unset.
            mapperCfg.CreateMap<UnversionedConfigDataRequest, VersionedConfigDataRequest>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
