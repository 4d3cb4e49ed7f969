/*
 * Registers both map directions between the versioned and unversioned contactless configuration
 * options. Unlike the other container maps, members are skipped on the way out as well as on the
 * way back.
 */
using AutoMapper;
using AutoMapper.Configuration;

using VersionedModel = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using UnversionedModel = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class ContactlessConfigurationOptionsMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {

            // Toward the unversioned model, the cashback, PAN retrieval and terminal risk
            // management data members are not copied by name; the destination keeps whatever
            // values it starts with.
            mapperCfg.CreateMap<VersionedModel.ContactlessConfigurationOptions, UnversionedModel.ContactlessConfigurationOptions>()
                .ForMember(x => x.ContactlessCashbackData, opt => opt.Ignore())
                .ForMember(x => x.ContactlessPanRetrievalData, opt => opt.Ignore())
                .ForMember(x => x.ContactlessTerminalRiskManagementData, opt => opt.Ignore());

            // The reverse direction leaves the versioned extensions and parent container unset,
            // the same as the other container maps.
            mapperCfg.CreateMap<UnversionedModel.ContactlessConfigurationOptions, VersionedModel.ContactlessConfigurationOptions>()
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore());


        }
    }


}
