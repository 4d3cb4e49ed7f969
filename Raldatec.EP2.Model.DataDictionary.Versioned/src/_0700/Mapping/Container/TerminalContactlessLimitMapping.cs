/*
 * Registers the two-way AutoMapper map between the 0700 versioned and the unversioned
 * TerminalContactlessLimit, each direction with its own list of members left unset.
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
    public static class TerminalContactlessLimitMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
			// The cash advance and cashback contactless limits are ignored on the unversioned
			// side. An unversioned object sent to the 0700 form and back therefore comes out with
			// these three at their defaults.
			mapperCfg.CreateMap<VersionedContainer.TerminalContactlessLimit, UnversionedContainer.TerminalContactlessLimit > ()
				.ForMember(x => x.TerminalCashAdvanceCtlessFloorLimit, opt => opt.Ignore())
				.ForMember(x => x.TerminalCashbackCtlessCvmLimit, opt => opt.Ignore())
				.ForMember(x => x.TerminalCashbackCtlessFloorLimit, opt => opt.Ignore());
			// ParentContainer and Ep2Extensions are not filled from the unversioned source and
			// keep what the new versioned object holds.
			mapperCfg.CreateMap<UnversionedContainer.TerminalContactlessLimit, VersionedContainer.TerminalContactlessLimit > ()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
