/*
 * Registers AutoMapper maps that build the versioned config data status response, and its message
 * wrapper, from one unversioned ConfigDataResponse. The message map fills its
 * ConfigDataStatusResponse member from the whole source object. It therefore relies on the first
 * map existing in the same configuration.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Messages.COI;
using ConfigDataResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI.ConfigDataResponse;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Messages.COI
{
    /// <summary>
    /// Mapping for unversioned ConfigDataStatusResponse representation to versioned one.
    /// </summary>
    public static class ConfigDataStatusResponseMessageMapping
    {
        /// <summary>
        /// Create mappings between ConfigDataResponse and ConfigDataStatusResponse
        ///   and ConfigDataResponse and ConfigDataStatusResponseMessage.
        /// </summary>
        /// <param name="mapperCfg">The mapper config to use.</param>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region ConfigDataStatusResponse

            // The status members take their values from the similarly named data members of the
            // source, which default name matching would not pair. ParentContainer and
            // Ep2Extensions are left unmapped.
            mapperCfg.CreateMap<ConfigDataResponse, ConfigDataStatusResponse>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())

                .ForMember(x => x.AcquirerInitServerDataStatus, opt => opt.MapFrom(c => c.AcquirerInitServerData))
                .ForMember(x => x.TerminalConfigDataStatus, opt => opt.MapFrom(c => c.TerminalConfigData))
                ;
            #endregion

            #region ConfigDataStatusResponseMessage

            // Passing the source itself nests a full ConfigDataStatusResponse inside the message.
            mapperCfg.CreateMap<ConfigDataResponse, ConfigDataStatusResponseMessage>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())

                .ForMember(x => x.ConfigDataStatusResponse, opt => opt.MapFrom(c => c))
                ;
            #endregion
        }
    }
}
