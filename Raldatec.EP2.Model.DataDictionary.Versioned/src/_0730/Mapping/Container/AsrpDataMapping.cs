/*
 * Registers two AutoMapper maps on the caller's configuration, converting AsrpData between its
 * 0730 version and the unversioned base type in both directions. Members are matched by name
 * unless configured otherwise.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using AutoMapper;
using AutoMapper.Configuration;
using AsrpData_0730 = Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container.AsrpData;
using AsrpData_Base = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AsrpData;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container
{
    public static class AsrpDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<AsrpData_0730, AsrpData_Base>();

            // AutoMapper skips ParentContainer and Ep2Extensions, so they are not set from the
            // base object and configuration validation does not report them as unmapped.
            mapperCfg.CreateMap<AsrpData_Base, AsrpData_0730>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
