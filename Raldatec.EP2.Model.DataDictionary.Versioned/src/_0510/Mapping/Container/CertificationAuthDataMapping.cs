/*
 * Registers the AutoMapper maps in both directions between the 0510 and unversioned
 * CertificationAuthData containers. Members are copied by matching names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using UnversionedContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using VersionedContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    public static class CertificationAuthDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            
            // Convention-only map; new members must share a name on both types to be carried over.
            mapperCfg.CreateMap<VersionedContainer.CertificationAuthData, UnversionedContainer.CertificationAuthData>();

            // ParentContainer and Ep2Extensions are skipped, so the mapper neither sets nor
            // validates them and they keep the destination instance's values.
            mapperCfg.CreateMap<UnversionedContainer.CertificationAuthData, VersionedContainer.CertificationAuthData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
