/*
 * Registers AutoMapper maps that convert the versioned 0700 SICONFIG config data response message
 * to the unversioned config data response and back. The versioned message wraps its data in a
 * nested ConfigDataResponse object, while the unversioned type holds the same fields directly. The
 * forward map lifts each field out of the nested object. The reverse map builds the nested object
 * from the whole flat source, using the third map to do so. ParentContainer and Ep2Extensions on
 * the versioned side are left unset on the way back.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using EpUnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using SiConfigVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0700;
using SiConfigUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.SICONFIG
{
    public static class ConfigDataResponseMessageMapping
    {
        /// <summary>
        /// Adds all three maps to the caller's configuration expression, so it has to run before
        /// that expression is turned into a mapper configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Flattens the message: every listed destination member is read from the nested
            // src.ConfigDataResponse instead of a same-named member on the message itself.
            mapperCfg.CreateMap<SiConfigVersioned.Messages.SICONFIG.ConfigDataResponseMessage, SiConfigUnversioned.Messages.SICONFIG.ConfigDataResponse>()

                .ForMember( dest => dest.AcquirerInitServerData,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.AcquirerInitServerData ) )

                .ForMember( dest => dest.CardProfileTableData,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.CardProfileTableData ) )

                .ForMember( dest => dest.CertificationAuthData,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.CertificationAuthData ) )

                .ForMember( dest => dest.ListOfAids,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.ListOfAids ) )

                .ForMember( dest => dest.SCId,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.SCId ) )

                .ForMember( dest => dest.TerminalApplicationConfigData,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.TerminalApplicationConfigData ) )

                .ForMember( dest => dest.TerminalApplicationConfigDataECommerce,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.TerminalApplicationConfigDataECommerce ) )

                .ForMember( dest => dest.TerminalConfigData,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.TerminalConfigData ) )

                .ForMember( dest => dest.TerminalContactlessApplicationConfigData,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.TerminalContactlessApplicationConfigData ) )

                .ForMember( dest => dest.TerminalId,
                            opt => opt.MapFrom( src => src.ConfigDataResponse.TerminalId ) )
                            
                .ForMember( dest => dest.MessageNumber,
                            opt => opt.MapFrom(src => src.ConfigDataResponse.MessageNumber))
                            ;

            // Inverse direction: passing the whole flat source to ConfigDataResponse makes
            // AutoMapper map it with the unversioned-to-inner-versioned map below. The two
            // container members are ignored, so they keep whatever value the new message is
            // constructed with.
            mapperCfg.CreateMap<SiConfigUnversioned.Messages.SICONFIG.ConfigDataResponse, SiConfigVersioned.Messages.SICONFIG.ConfigDataResponseMessage>()

                .ForMember( dest => dest.ParentContainer,
                            opt => opt.Ignore() )

                .ForMember( dest => dest.Ep2Extensions,
                            opt => opt.Ignore() )

                .ForMember( dest => dest.ConfigDataResponse,
                            opt => opt.MapFrom( src => src ) );

            // Matches members by name and ignores the same two members. The nested MapFrom(src =>
            // src) above depends on this map, because without it there is no map for that member.
            mapperCfg.CreateMap<SiConfigUnversioned.Messages.SICONFIG.ConfigDataResponse, SiConfigVersioned.Messages.SICONFIG.ConfigDataResponse>()

                .ForMember( dest => dest.ParentContainer,
                            opt => opt.Ignore() )

                .ForMember( dest => dest.Ep2Extensions,
                            opt => opt.Ignore() );
        }
    }
}
