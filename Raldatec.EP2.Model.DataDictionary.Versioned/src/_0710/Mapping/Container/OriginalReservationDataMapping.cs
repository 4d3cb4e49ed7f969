/*
 * Registers AutoMapper maps in both directions for OriginalReservationData between the 0710 and
 * unversioned containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class OriginalReservationDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0710.Container.OriginalReservationData, Unversioned.Container.OriginalReservationData>();
            // Unversioned to 0710 leaves ParentContainer and Ep2Extensions unset, so each new 0710
            // object keeps its defaults for those two members.
            mapperCfg.CreateMap<Unversioned.Container.OriginalReservationData, _0710.Container.OriginalReservationData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
