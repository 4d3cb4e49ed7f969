/*
 * Registers the AutoMapper maps between the 0620 and the unversioned DefaultAuthorisationAmount in
 * both directions, copying members by matching names.
 */
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class DefaultAuthorisationAmountMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            mapperCfg.CreateMap<Versioned._0620.Container.DefaultAuthorisationAmount, UnversionedModel.Container.DefaultAuthorisationAmount>();
            // Ep2Extensions and ParentContainer are ignored rather than filled from the
            // unversioned object, so they keep whatever the destination already holds.
            mapperCfg.CreateMap<UnversionedModel.Container.DefaultAuthorisationAmount, Versioned._0620.Container.DefaultAuthorisationAmount>()
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ParentContainer, opt => opt.Ignore());
        }
    }
}
