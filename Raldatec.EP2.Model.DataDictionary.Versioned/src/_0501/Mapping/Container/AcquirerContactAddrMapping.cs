/*
 * Registers AutoMapper maps in both directions between the 0501 versioned and the unversioned
 * acquirer contact address, matching members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class AcquirerContactAddrMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            #region Present -> Unversioned

            mapperCfg.CreateMap<AcquirerContactAddress, global::Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerContactAddress>();
            #endregion

            #region Unversioned -> Present
            
            // ParentContainer and Ep2Extensions are ignored here, so an address mapped in from the
            // unversioned model is not attached to any parent container.
            mapperCfg.CreateMap<global::Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AcquirerContactAddress, AcquirerContactAddress>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
            #endregion
        }
    }
}
