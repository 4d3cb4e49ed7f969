/*
 * Registers a one-way AutoMapper map from the unversioned AdminData container to the 0700
 * AdminDataStatus type. Both date fields pass through the supplied Ep2DateConverter, MerchantId is
 * copied directly, and no AdminDataStatus-to-AdminData map is created here.
 */
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using AdminData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.AdminData;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    /// <summary>
    /// AutoMapper mappings for AdminData => AdminDataStatus.
    /// </summary>
    public static class AdminDataStatusMapping
    {
        /// <summary>
        /// The converter instance is captured by the MapFrom lambdas, so it is called each time an
        /// AdminData is mapped, not when the map is registered.
        /// </summary>
        public static void CreateMap(global::AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // ParentContainer and Ep2Extensions are ignored, so AutoMapper leaves them as the
            // destination object has them and configuration validation does not report them as
            // unmapped.
            mapperCfg.CreateMap<AdminData, AdminDataStatus>()
                .ForMember(x => x.ParentContainer, opt => opt.Ignore())
                .ForMember(x => x.Ep2Extensions, opt => opt.Ignore())
                .ForMember(x => x.ConfigurationActivationDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.ConfigurationActivationDate)))
                .ForMember(x => x.DataLastChangeDate, opt => opt.MapFrom(y => ep2DateConverter.Convert(y.DataLastChangeDate)))
                .ForMember(x => x.MerchantId, opt => opt.MapFrom(y => y.MerchantId))
                ;

            // Reverse mapping should be done in manual code
        }
    }
}
