/*
 * Registers the AutoMapper maps between the 0700 versioned and the unversioned TransactionRange,
 * one for each direction.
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
    public static class TransactionRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Nothing is ignored here, so each unversioned member is filled from a versioned
            // member with the same name.
            mapperCfg.CreateMap<VersionedContainer.TransactionRange, UnversionedContainer.TransactionRange > ();
            // Ep2Extensions and ParentContainer are skipped, so the mapper does not set them on
            // the versioned result.
            mapperCfg.CreateMap<UnversionedContainer.TransactionRange, VersionedContainer.TransactionRange > ()
				.ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
				.ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
