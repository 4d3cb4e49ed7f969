/*
 * Registers both directions of the AutoMapper map between the unversioned and the 0610 versioned
 * RemoveConfigData, relying on member-name matching for the fields.
 */
using Ep2DdUnverContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Ep2DdVerContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;

using AutoMapper;
using AutoMapper.Configuration;
using Ep2DdVerCommon = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container
{
    public static class RemoveConfigDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Ep2DdVerContainer.RemoveConfigData, Ep2DdUnverContainer.RemoveConfigData>()
                ;

            // ParentContainer and Ep2Extensions are ignored only in this direction, so they keep
            // whatever the new versioned object holds.
            mapperCfg.CreateMap<Ep2DdUnverContainer.RemoveConfigData, Ep2DdVerContainer.RemoveConfigData>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
        }
    }
}
