/*
 * Registers AutoMapper maps in both directions between the versioned Installment container and its
 * unversioned counterpart, matching members by name.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class InstallmentMapping
    {
        /// <summary>
        /// Converting toward the versioned type leaves ParentContainer and Ep2Extensions unset,
        /// since the unversioned Installment carries nothing for them.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Versioned -> Unversioned
            mapperCfg
                .CreateMap<Installment, Unversioned.Container.Installment>();

            // Unversioned -> Versioned
            mapperCfg
                .CreateMap<Unversioned.Container.Installment, Installment>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
