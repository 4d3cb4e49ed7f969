/*
 * Registers both directions of the AutoMapper map between the versioned and unversioned
 * DefaultAuthorisationAmount containers on the caller's configuration.
 */
using AutoMapper;
using AutoMapper.Configuration;

using VerCnt = Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using VerCmn = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using UnverCnt = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<VerCnt.DefaultAuthorisationAmount, UnverCnt.DefaultAuthorisationAmount>();
            // ParentContainer and Ep2Extensions stay at their default on a new object, or
            // untouched on an existing one. Ignoring them keeps configuration validation from
            // reporting them as unmapped.
            mapperCfg.CreateMap<UnverCnt.DefaultAuthorisationAmount, VerCnt.DefaultAuthorisationAmount>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
