/*
 * Registers AutoMapper maps in both directions between the 0720 versioned AcquirerInitServerData
 * container and its unversioned counterpart, using the configuration expression and date converter
 * the caller passes in. Dates pass through the converter: ConvertToDateTimeOffset going into the
 * unversioned model, Convert coming back. The public key moves between InitPublicKey and
 * AcquirerInitPublicKeyFormat2. Members not named here are matched by AutoMapper's name
 * convention.
 */
using System;
using System.Text;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Versioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AcquirerInitServerDataLib = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.AcquirerInitServerData;

using LibNamespaceVersioned_0720 = Raldatec.EP2.Model.DataDictionary.Versioned._0720;

using LibNamespaceUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned;


namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class AcquirerInitServerDataMapping
    {
        public static void CreateMap(MapperConfigurationExpression mapperCfg, Ep2DateConverter ep2DateConverter)
        {
            // Versioned to unversioned: AcquirerInitPublicKeyFormat1 is ignored, so only the
            // Format2 key receives the versioned InitPublicKey.
            mapperCfg
                .CreateMap<
                    LibNamespaceVersioned_0720.Container.AcquirerInitServerData,
                    LibNamespaceUnversioned.Container.AcquirerInitServerData>()

                .ForMember(dst => dst.ConfigurationActivationDate,
                           opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.ConfigurationActivationDate)))

                .ForMember(dst => dst.AcquirerInitPublicKeyFormat1,
                           opt => opt.Ignore())

                .ForMember(dst => dst.AcquirerInitPublicKeyFormat2,
                           opt => opt.MapFrom(src => src.InitPublicKey))

                .ForMember(dst => dst.DataLastChangeDate,
                           opt => opt.MapFrom(src => ep2DateConverter.ConvertToDateTimeOffset(src.DataLastChangeDate)));

            // Unversioned to versioned: DataLastChangeDate is ignored rather than converted, so a
            // round trip through both maps loses it. ParentContainer and Ep2Extensions are also
            // ignored and keep whatever the destination already holds.
            mapperCfg
                .CreateMap<
                    LibNamespaceUnversioned.Container.AcquirerInitServerData,
                    LibNamespaceVersioned_0720.Container.AcquirerInitServerData>()
                .ForMember(dst => dst.ParentContainer,
                           opt => opt.Ignore())

                .ForMember(dst => dst.Ep2Extensions,
                           opt => opt.Ignore())

                .ForMember(dst => dst.DataLastChangeDate,
                           opt => opt.Ignore())

                .ForMember(dst => dst.InitPublicKey,
                           opt => opt.MapFrom(src => src.AcquirerInitPublicKeyFormat2))

                .ForMember(dst => dst.ConfigurationActivationDate,
                           opt => opt.MapFrom(src => ep2DateConverter.Convert(src.ConfigurationActivationDate)));
        }
    }
}
