/*
 * Adds the inbound and outbound transaction range maps between the 0520 and unversioned
 * containers, copying members only by name.
 */
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class TransactionRangeMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0520.Container.TransactionRange, Unversioned.Container.TransactionRange>();
            // These two 0520 members are skipped, so mapping fills only the members shared by
            // name.
            mapperCfg.CreateMap<Unversioned.Container.TransactionRange, _0520.Container.TransactionRange>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
