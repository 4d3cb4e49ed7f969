/*
 * Registers type-level AutoMapper converters on a configuration, so that every member map between
 * these type pairs uses them. The pairs cover text with date or time values, hex text with byte
 * arrays, expiration dates with text, Amount with its parts, and nullable short codes with two
 * enums. It must run on the configuration before a mapper is built from it. The caller supplies
 * the date converter and the internationalization configuration, and each is shared across the
 * maps that use it.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.ModelRepository.Contract;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Mapping
{
    public class TypeMapping
    {
        public static void CreateMaps(MapperConfigurationExpression mapperCfg, IInternationalizationConfiguration internationalizationConfiguration, Ep2DateConverter ep2DateConverter)
        {
            // One Ep2DateConverter instance serves all seven date pairs below.
            mapperCfg.CreateMap<string, DateTimeOffset?>().ConvertUsing(ep2DateConverter);
            mapperCfg.CreateMap<DateTimeOffset?, string>().ConvertUsing(ep2DateConverter);
            mapperCfg.CreateMap<DateTimeOffset, string>().ConvertUsing(ep2DateConverter);
            mapperCfg.CreateMap<DateTime?, string>().ConvertUsing(ep2DateConverter);
            mapperCfg.CreateMap<DateTime, string>().ConvertUsing(ep2DateConverter);
            mapperCfg.CreateMap<string, DateTime?>().ConvertUsing(ep2DateConverter);
            mapperCfg.CreateMap<string, DateTime>().ConvertUsing(ep2DateConverter);
            mapperCfg.CreateMap<string, TimeSpan?>().ConvertUsing(new Ep2TimeConverter());
            mapperCfg.CreateMap<string, TimeSpan>().ConvertUsing(new Ep2TimeConverter());
            mapperCfg.CreateMap<TimeSpan?, string>().ConvertUsing(new Ep2TimeConverter());
            mapperCfg.CreateMap<TimeSpan, string>().ConvertUsing(new Ep2TimeConverter());
            mapperCfg.CreateMap<string, byte[]>().ConvertUsing(new HexStringToByteArrayConverter());
            mapperCfg.CreateMap<byte[], string>().ConvertUsing(new ByteArrayToHexStringConverter());
            mapperCfg.CreateMap<ExpirationDate, string>().ConvertUsing(new Ep2ExpirationDateConverter(internationalizationConfiguration));
            mapperCfg.CreateMap<string, ExpirationDate>().ConvertUsing(new Ep2ExpirationDateConverter(internationalizationConfiguration));
            // With these maps, any Amount member mapped onto a byte, short or long destination
            // takes the exponent, currency code or value respectively, so the destination type
            // picks the part.
            mapperCfg.CreateMap<Amount, byte>().ConvertUsing(new AmountAndCurrencyConverter());
            mapperCfg.CreateMap<Amount, byte?>().ConvertUsing(new AmountAndCurrencyConverter());
            mapperCfg.CreateMap<Amount, long>().ConvertUsing(new AmountAndCurrencyConverter());
            mapperCfg.CreateMap<Amount, long?>().ConvertUsing(new AmountAndCurrencyConverter());
            mapperCfg.CreateMap<Amount, short>().ConvertUsing(new AmountAndCurrencyConverter());
            mapperCfg.CreateMap<Amount, short?>().ConvertUsing(new AmountAndCurrencyConverter());
            // Nullable short codes convert to and from ServiceType and ContactlessIndicator
            // through the generic enum converters.
            mapperCfg.CreateMap<short?, ServiceType?>().ConvertUsing(new NullableShortToEnumConverter<ServiceType>());
            mapperCfg.CreateMap<ServiceType?, short?>().ConvertUsing(new NullableEnumToShortConverter<ServiceType>());
            mapperCfg.CreateMap<short?, ContactlessIndicator?>().ConvertUsing(new NullableShortToEnumConverter<ContactlessIndicator>());
            mapperCfg.CreateMap<ContactlessIndicator?, short?>().ConvertUsing(new NullableEnumToShortConverter<ContactlessIndicator>());
        }
    }
}
