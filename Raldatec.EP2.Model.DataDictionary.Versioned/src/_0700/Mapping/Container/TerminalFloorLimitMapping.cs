/*
 * Registers the two-way AutoMapper map between the 0700 versioned and the unversioned
 * TerminalFloorLimit.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class TerminalFloorLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // No member is ignored on the way to the unversioned type, so each of its members is
            // taken from a versioned member with the same name.
            mapperCfg.CreateMap<VersionedContainer.TerminalFloorLimit, UnversionedContainer.TerminalFloorLimit > ();
            // Ep2Extensions and ParentContainer are left untouched by the mapper and keep what the
            // newly created versioned object holds.
            mapperCfg.CreateMap<UnversionedContainer.TerminalFloorLimit, VersionedContainer.TerminalFloorLimit > ()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
