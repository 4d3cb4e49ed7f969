/*
 * Registers the two AutoMapper maps between the versioned CustomerData container and its
 * unversioned counterpart, with members matched by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class CustomerDataMapping
    {
        /// <summary>
        /// Toward the versioned type, ParentContainer and Ep2Extensions are ignored, so after
        /// conversion they keep the destination's existing or default values.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned -> Unversioned
            mapperCfg
                .CreateMap<CustomerData, Unversioned.Container.CustomerData>();

            // Unversioned -> Versioned
            mapperCfg
                .CreateMap<Unversioned.Container.CustomerData, CustomerData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
