/*
 * Registers an AutoMapper map from the unversioned terminal config container to the 0610 status
 * container, with three target members left out of the mapping.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using TerminalConfigData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalConfigData;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class TerminalConfigDataStatusMapping
    {
        /// <summary>
        /// custom mapping from Unversioned to V0610 (Versioned) class
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Members not listed here are matched by name. Ignore marks ParentContainer,
            // Ep2Extensions and DataLastChangeDate as deliberately unmapped, so they keep their
            // constructed values and configuration validation does not flag them.
            mapperCfg.CreateMap<TerminalConfigData, TerminalConfigDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore());
        }

    }
}
