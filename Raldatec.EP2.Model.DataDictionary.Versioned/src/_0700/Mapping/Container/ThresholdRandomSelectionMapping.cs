/*
 * Registers the AutoMapper maps between the 0700 versioned and the unversioned
 * ThresholdRandomSelection, one for each direction.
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
    public static class ThresholdRandomSelectionMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // This direction ignores nothing, so every unversioned member is copied from the
            // same-named member of the 0700 object.
            mapperCfg.CreateMap<VersionedContainer.ThresholdRandomSelection, UnversionedContainer.ThresholdRandomSelection > ();
            // The reverse direction skips Ep2Extensions and ParentContainer. A versioned object
            // built here has those two members as its constructor left them.
            mapperCfg.CreateMap<UnversionedContainer.ThresholdRandomSelection, VersionedContainer.ThresholdRandomSelection > ()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
