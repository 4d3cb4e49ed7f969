/*
 * Registers AutoMapper maps both ways between the 0710 and unversioned AdditionalInfo types, with
 * no date converter involved.
 */
using AutoMapper;
using AutoMapper.Configuration;

using unversion = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v0710 = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class AdditionalInfoMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Every member is copied by matching names, with no special handling.
            mapperCfg.CreateMap<v0710.AdditionalInfo, unversion.AdditionalInfo>();

            // The 0710 type's parent link and extensions have no source, so the map leaves them
            // unset.
            mapperCfg.CreateMap<unversion.AdditionalInfo, v0710.AdditionalInfo>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
