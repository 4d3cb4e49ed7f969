/*
 * Sets up two-way, name-matched AutoMapper maps for OriginalTransactionData between the 0710 and
 * unversioned containers.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class OriginalTransactionDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<_0710.Container.OriginalTransactionData, Unversioned.Container.OriginalTransactionData>();
            // ParentContainer and Ep2Extensions are ignored on the return map, so they are not
            // copied and AutoMapper's validation does not report them missing.
            mapperCfg.CreateMap<Unversioned.Container.OriginalTransactionData, _0710.Container.OriginalTransactionData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
