/*
 * Sets up two-way AutoMapper maps between the _0620 and unversioned CommunicationAddress, matching
 * members by name.
 */
using AutoMapper;
using AutoMapper.Configuration;
using ContainerModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class CommunicationAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Nothing is ignored in this direction, so any unversioned member without a
            // counterpart is left to AutoMapper's default behaviour.
            mapperCfg.CreateMap<_0620.Container.CommunicationAddress, ContainerModel.CommunicationAddress>();
            
            // On the way back, ParentContainer and Ep2Extensions are left alone rather than filled
            // from the source.
            mapperCfg.CreateMap<ContainerModel.CommunicationAddress, _0620.Container.CommunicationAddress>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
