/*
 * Registers name-based maps in both directions between the versioned and unversioned certification
 * authority data containers. The calling code must pass the expression before it is built into a
 * configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using VersionedModel = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class CertificationAuthDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VersionedModel.CertificationAuthData, UnversionedModel.CertificationAuthData>();
            // On the way back to the versioned model, the extension and parent container members
            // are ignored and keep the values the new object starts with.
            mapperCfg.CreateMap<UnversionedModel.CertificationAuthData, VersionedModel.CertificationAuthData>()
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }


}
