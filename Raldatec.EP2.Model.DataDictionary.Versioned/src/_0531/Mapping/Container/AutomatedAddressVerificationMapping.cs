/*
 * Registers AutoMapper maps in both directions between the unversioned and 0531
 * AutomatedAddressVerification containers, relying on name matching for the data members. No dates
 * need converting, so this CreateMap takes only the configuration expression.
 */
#region using

using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using CommonDataDictionaryVersioned = Raldatec.EP2.Model.DataDictionary.Versioned.Common;

using ContainerDataDictionaryVersioned = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using ContainerDataDictionary = Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using ContainerDataDictionaryUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

#endregion

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container
{
    public static class AutomatedAddressVerificationMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // When mapping into the versioned container, ParentContainer and Ep2Extensions are
            // ignored and keep their initial values.
            mapperCfg.CreateMap<ContainerDataDictionaryUnversioned.AutomatedAddressVerification,
                    ContainerDataDictionaryVersioned.AutomatedAddressVerification>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());

            // The reverse map has no member rules, so destination members are filled only by name
            // from the versioned source.
            mapperCfg.CreateMap<ContainerDataDictionaryVersioned.AutomatedAddressVerification,
                ContainerDataDictionaryUnversioned.AutomatedAddressVerification>();
        }
    }
}
