/*
 * Registers two-way AutoMapper maps between the versioned and unversioned CustomerData containers,
 * copying members that share a name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;

using AutoMapper;
using AutoMapper.Configuration;

using xml = Raldatec.EP2.Model.DataDictionary.Versioned._0710;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class CustomerDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<CustomerData, Unversioned.Container.CustomerData>();

            // ParentContainer and Ep2Extensions on the versioned container are skipped, so they
            // stay unset after mapping.
            mapperCfg.CreateMap<Unversioned.Container.CustomerData, CustomerData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
