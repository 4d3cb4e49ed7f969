/*
 * Registers a one-way AutoMapper map that fills the 0710 AdminDataStatus from the unversioned
 * AdminData, converting both dates with the shared Ep2DateConverter.
 */
using AutoMapper;
using AutoMapper.Configuration;

using unversion = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using v0710 = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container
{
    public static class AdminDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Both dates go through Convert, as in the AdminData map back to 0710. MerchantId is
            // mapped explicitly from the member of the same name, and the parent link and
            // extensions are left unset.
            mapperCfg.CreateMap<unversion.AdminData, v0710.AdminDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
                .ForMember(x => x.DataLastChangeDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.MerchantId));


        }
    }
}
