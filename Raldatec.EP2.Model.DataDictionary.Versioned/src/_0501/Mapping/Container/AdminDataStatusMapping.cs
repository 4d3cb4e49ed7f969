/*
 * Registers a one-way AutoMapper map from the unversioned admin data container to the 0501 admin
 * status container. Both date fields go through the shared Ep2DateConverter, and the container
 * links are left unset.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container
{
    public static class AdminDataStatusMapping
    {
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Unlike AdminDataMapping, no reverse map back to the unversioned type is registered
            // here.
            mapperCfg.CreateMap<Unversioned.Container.AdminData, AdminDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt =>
                {
                    opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate));
                })
                .ForMember(x => x.DataLastChangeDate, opt =>
                {
                    opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate));
                })
                .ForMember(x => x.MerchantId, opt =>
                 {
                     // MerchantId is read straight from the source property, with no converter
                     // applied.
                     opt.MapFrom(y => y.MerchantId);
                 });
        }
    }
}
