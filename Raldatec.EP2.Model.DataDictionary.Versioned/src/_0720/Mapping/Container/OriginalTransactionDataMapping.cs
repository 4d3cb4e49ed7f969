/*
 * Registers AutoMapper maps in both directions between the 0720 and unversioned
 * OriginalTransactionData containers, and leaves the fields to AutoMapper's name matching.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class OriginalTransactionDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0720.Container.OriginalTransactionData, Unversioned.Container.OriginalTransactionData>();

            mapperCfg.CreateMap<Unversioned.Container.OriginalTransactionData, _0720.Container.OriginalTransactionData>()
              .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
              .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
