/*
 * Registers a one-way AutoMapper map that builds the 0710 AcquirerInitServerDataStatus from the
 * unversioned AcquirerInitServerData; no map back is defined here.
 */
using AutoMapper;
using AutoMapper.Configuration;

using unversion = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v0710 = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class AcquirerInitServerDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Members not listed are matched by name. The converter turns the activation date into
            // the 0710 form, while DataLastChangeDate, the parent link and the extensions are left
            // unset on the status object.
            mapperCfg.CreateMap<unversion.AcquirerInitServerData, v0710.AcquirerInitServerDataStatus>()
                    .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                    .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                    .ForMember(x => x.DataLastChangeDate, opt => opt.Ignore())
                    .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)));

        }
    }
}
