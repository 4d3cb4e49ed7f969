/*
 * Registers a one-way map from the unversioned AdminData to the 0620 AdminDataStatus. As in
 * AdminDataMapping, it converts both dates with ep2DateConverter.Convert.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container
{
    public static class AdminDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // ParentContainer and Ep2Extensions are ignored and left unset. MerchantId is mapped
            // explicitly from the same-named source member, which gives the same result as
            // AutoMapper's name matching.
            mapperCfg.CreateMap<Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AdminData, AdminDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
                .ForMember(x => x.DataLastChangeDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.MerchantId));
        }
    }
}
