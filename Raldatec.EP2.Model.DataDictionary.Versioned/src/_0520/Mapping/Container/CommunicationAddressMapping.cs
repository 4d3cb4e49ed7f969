/*
 * Sets up name-matched AutoMapper maps in both directions between the 0520 and unversioned
 * CommunicationAddress containers.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class CommunicationAddressMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0520.Container.CommunicationAddress, Unversioned.Container.CommunicationAddress>();

            // The 0520 destination's ParentContainer and Ep2Extensions are not filled from the
            // source; they keep whatever value the object already has.
            mapperCfg.CreateMap<Unversioned.Container.CommunicationAddress, _0520.Container.CommunicationAddress>()
                     .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                     .ForMember(dst => dst.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
