    /*
     * Registers AutoMapper maps between the versioned 0531 SICONFIG config data response types and
     * the unversioned ConfigDataResponse. Going to unversioned, each value is read from the
     * wrapper's nested ConfigDataResponse and copied to the matching flat member. Going back, the
     * whole unversioned object is mapped into the wrapper's ConfigDataResponse property, which
     * depends on the separate unversioned-to-inner map registered last. ParentContainer and
     * Ep2Extensions are ignored on the way back, so the mapping leaves them unset.
     */
    using AutoMapper;
    using AutoMapper.Configuration;

    namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG
    {
        public static class ConfigDataResponseMessageMapping
        {
            /// <summary>
            /// Call this on the configuration expression before the mapper is built. The second map
            /// cannot convert its ConfigDataResponse member unless the third map is registered too,
            /// so these maps must stay together.
            /// </summary>
            public static void CreateMap(MapperConfigurationExpression mapperCfg)
            {

                // MAPPING VERSION 0531 / 0532 >> UNVERSIONED
                mapperCfg.CreateMap<DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataResponseMessage, DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse>()                    
                    .ForMember(dest => dest.AcquirerInitServerData, opt => opt.MapFrom(src => src.ConfigDataResponse.AcquirerInitServerData))
                    .ForMember(dest => dest.CardProfileTableData, opt => opt.MapFrom(src => src.ConfigDataResponse.CardProfileTableData))
                    .ForMember(dest => dest.CertificationAuthData, opt => opt.MapFrom(src => src.ConfigDataResponse.CertificationAuthData))
                    .ForMember(dest => dest.ListOfAids, opt => opt.MapFrom(src => src.ConfigDataResponse.ListOfAids))
                    .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataResponse.SCId))
                    .ForMember(dest => dest.TerminalApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigData))
                    .ForMember(dest => dest.TerminalApplicationConfigDataECommerce, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalApplicationConfigDataECommerce))
                    .ForMember(dest => dest.TerminalConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalConfigData))
                    .ForMember(dest => dest.TerminalContactlessApplicationConfigData, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalContactlessApplicationConfigData))
                    .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataResponse.TerminalId))
                    .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber));
                
                // MAPPING UNVERSIONED >> 0531 / 0532
                mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse, DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataResponseMessage>()
                    .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                    .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dest => dest.ConfigDataResponse, opt => opt.MapFrom(src => src));

                // Apart from the two ignored members, this relies on AutoMapper matching
                // properties by name. So a property added to either type is mapped only if the
                // names match.
                mapperCfg.CreateMap<DataDictionary.Unversioned.Messages.SICONFIG.ConfigDataResponse, DataDictionary.Versioned._0531.Messages.SICONFIG.ConfigDataResponse>()
                    .ForMember(dest => dest.ParentContainer, opt => opt.Ignore())
                    .ForMember(dest => dest.Ep2Extensions, opt => opt.Ignore());
                    //no map to complex type own attributes
            }
        }
    }
