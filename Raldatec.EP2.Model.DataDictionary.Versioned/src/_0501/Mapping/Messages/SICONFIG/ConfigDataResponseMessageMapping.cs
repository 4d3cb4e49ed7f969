/*
 * Registers two-way AutoMapper conversions between the 0501 versioned SICONFIG config-data
 * response message and the unversioned domain ConfigDataResponse. In the inbound direction, each
 * domain field is read from the message's nested ConfigDataResponse property. In the outbound
 * direction, the whole domain object becomes that nested property, which depends on the third map
 * from the domain type to the versioned inner type. All three maps are added to the configuration
 * passed in, in a single call.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class ConfigDataResponseMessageMapping
    {
       

        /// <summary>
        /// On the inbound map, TerminalContactlessApplicationConfigData is ignored, so it keeps
        /// whatever default the newly created domain object gives it, while every other listed
        /// member is copied from the nested response.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //versioned data to domain data
            mapperCfg.CreateMap<_0501.Messages.SICONFIG.ConfigDataResponseMessage, DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse>()


                //map properties of Controller Message 
                .ForMember(dest => dest.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                .ForMember(dest => dest.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataResponse.CardProfileTableData))
                .ForMember(dest => dest.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataResponse.CertificationAuthData))
                .ForMember(dest => dest.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                .ForMember(dest => dest.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigData))
                .ForMember(dest => dest.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigDataECommerce))
                .ForMember(dest => dest.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData))
                .ForMember(dest => dest.TerminalContactlessApplicationConfigData, opt => opt.Ignore()) //NOT IN OUT Version
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
            ;

            //domain data to versioned data
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse, _0501.Messages.SICONFIG.ConfigDataResponseMessage>()

                //map properties of Controller Message 
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore()) //Should be ignored as existing mapping is buggy
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore()) //Should be ignored as existing mapping is buggy
                .ForMember(dest => dest.ConfigDataResponse, opt => opt.MapFrom(src => src)) //Full Object is a property of Controller
            ;

            // Supplies the nested conversion that the MapFrom(src => src) above relies on. Apart
            // from the two ignored members, properties are matched by AutoMapper's same-name
            // convention, so renaming a domain property without its versioned counterpart silently
            // stops it from being copied.
            mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse, _0501.Messages.SICONFIG.ConfigDataResponse>()
                .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
            ;
        }


    }
}
