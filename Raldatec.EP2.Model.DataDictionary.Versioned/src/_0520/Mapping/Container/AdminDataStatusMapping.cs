/*
 * Registers a one-way map from the unversioned admin-data container to the 0520 admin-data status
 * container, converting both dates with the shared converter. The source type is the same as in
 * the outbound map of AdminDataMapping, but the destination differs, so AutoMapper keeps the two
 * maps apart.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
    public static class AdminDataStatusMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // ParentContainer and Ep2Extensions are left unset, while the remaining members are
            // mapped as listed or by name.
            mapperCfg.CreateMap<Unversioned.Container.AdminData, Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container.AdminDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
                .ForMember(x => x.DataLastChangeDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.MerchantId));
        }
    }
}
