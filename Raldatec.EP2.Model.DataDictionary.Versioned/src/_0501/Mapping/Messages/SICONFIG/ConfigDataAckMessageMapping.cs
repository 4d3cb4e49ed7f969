/*
 * Registers AutoMapper type maps that convert the SICONFIG config-data acknowledgement between its
 * versioned form, which nests the fields in an inner ConfigDataAck object, and the flat
 * unversioned form. The versioned-to-unversioned map reads each field out of the inner object. The
 * unversioned-to-versioned map builds the wrapper and fills its inner object through a second map,
 * so both must be registered on the same configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using UnversionedMsgSICONFIG = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG
{
    public static class ConfigDataAckMessageMapping
    {
        /// <summary>
        /// Add mappings between Ep2Messsages with version included and without version (Unversioned) in mapper configuration
        /// </summary>
        /// <param name="mapperCfg"></param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Versioned -> Unversioned


            mapperCfg.CreateMap<ConfigDataAckMessage, UnversionedMsgSICONFIG.ConfigDataAck>()
                .ForMember(dest => dest.SCId, opt => opt.MapFrom(src => src.ConfigDataAck.SCId))
                .ForMember(dest => dest.TerminalId, opt => opt.MapFrom(src => src.ConfigDataAck.TerminalId))
                .ForMember(dest => dest.MessageNumber, opt => opt.MapFrom(src => src.ConfigDataAck.MessageNumber))
                ;
            #endregion


            #region Unversioned -> Versioned

            // The whole flat source is passed on as the inner ConfigDataAck and resolved by the
            // map below. Ep2Extensions and ParentContainer have no source counterpart, so they are
            // ignored and keep their defaults.
            mapperCfg.CreateMap<UnversionedMsgSICONFIG.ConfigDataAck, ConfigDataAckMessage>()
                    .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                    .ForMember(dst => dst.ConfigDataAck, opt => opt.MapFrom(src => src))
                ;

            // This map builds the inner object. Its remaining members are filled by matching
            // property names from the flat acknowledgement.
            mapperCfg.CreateMap<UnversionedMsgSICONFIG.ConfigDataAck, ConfigDataAck>()
                .ForPath(dst => dst.Ep2Extensions, opt => opt.Ignore())
                .ForPath(dst => dst.ParentContainer, opt => opt.Ignore())
                ;

            #endregion

        }
    }


}
