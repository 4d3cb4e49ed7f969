/*
 * Registers AutoMapper maps both ways between the 0720 and unversioned AdditionalInfo containers,
 * with no date conversion, so it takes no converter.
 */
using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AdditionalInfoLib = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.AdditionalInfo;

using LibNamespaceVersioned_0720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720;
using LibNamespaceUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class AdditionalInfoMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned to unversioned relies wholly on name matching: each destination member is
            // filled from the source member of the same name.
            mapperCfg
                .CreateMap<
                    LibNamespaceVersioned_0720.Container.AdditionalInfo,
                    LibNamespaceUnversioned.Container.AdditionalInfo>();

            // Going back, ParentContainer and Ep2Extensions are ignored, so the mapper leaves them
            // unset on the versioned object.
            mapperCfg
                .CreateMap<
                    LibNamespaceUnversioned.Container.AdditionalInfo,
                    LibNamespaceVersioned_0720.Container.AdditionalInfo>()
                .ForMember(x => x.ParentContainer,
                                   opt => opt.Ignore())

                .ForMember(x => x.Ep2Extensions,
                                   opt => opt.Ignore());
        }
    }
}
