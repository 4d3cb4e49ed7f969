/*
 * Registers with AutoMapper a one-way map that turns the unversioned TerminalConfigData container
 * into the 0700 versioned TerminalConfigDataStatus. It must be called on the configuration
 * expression before a mapper is built from that expression.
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
    public static class TerminalConfigDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// Other destination members are filled from source members with the same names. The
			// three ignored members keep whatever the newly created destination object holds.
			mapperCfg.CreateMap<UnversionedContainer.TerminalConfigData, VersionedContainer.TerminalConfigDataStatus > ()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.DataLastChangeDate, opt => opt.Ignore());
        }
    }
}
