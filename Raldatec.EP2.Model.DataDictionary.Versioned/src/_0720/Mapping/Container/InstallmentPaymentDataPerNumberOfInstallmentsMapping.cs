/*
 * Registers two-way AutoMapper maps between the version-specific installment payment data, which
 * stores plain amounts plus one shared currency code and exponent, and the unversioned form, where
 * each amount is an object carrying its own currency. Mapping to the unversioned form joins each
 * amount with the shared currency fields through Ep2ContainerAmountConverter. Mapping back splits
 * those objects into plain values again. CreateMap has to run on the configuration expression
 * before a mapper is built from it.
 */
using System.Linq.Expressions;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using Info = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.InstallmentPaymentDataPerNumberOfInstallments;
using UnversionedInfo = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.InstallmentPaymentDataPerNumberOfInstallments;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container;

/// <summary>
/// Holds no state; its only job is to add map definitions to a configuration it is given.
/// </summary>
public static class InstallmentPaymentDataPerNumberOfInstallmentsMapping
{
    /// <summary>
    /// Forward, a FeeAmount of 250 becomes a Fee built from 250 plus the shared CurrencyCode and
    /// CurrencyExponent, and a null amount gives a null object. Backward, the currency code and
    /// exponent are read only from TotalAmount, so a null TotalAmount leaves both null even when
    /// Fee is set. ParentContainer and Ep2Extensions are skipped on the way back.
    /// </summary>
    public static void CreateMap(MapperConfigurationExpression mapperCfg)
    {
        // mapping from version specific DataDictionary to unversioned DataDictionary
        mapperCfg.CreateMap<Info, UnversionedInfo>()
            .ForMember(x => x.Fee,
                opt => opt.MapFrom(src =>
                    src.FeeAmount.HasValue ? Ep2ContainerAmountConverter.Create(src.FeeAmount, src.CurrencyCode, src.CurrencyExponent) : null))
            .ForMember(x => x.FirstRate,
                opt => opt.MapFrom(src =>
                    src.FirstRateAmount.HasValue ? Ep2ContainerAmountConverter.Create(src.FirstRateAmount, src.CurrencyCode, src.CurrencyExponent) : null))
            .ForMember(x => x.SubsequentRates,
                opt => opt.MapFrom(src =>
                    src.SubsequentRatesAmount.HasValue ? Ep2ContainerAmountConverter.Create(src.SubsequentRatesAmount, src.CurrencyCode, src.CurrencyExponent) : null))
            .ForMember(x => x.TotalAmount,
                opt => opt.MapFrom(src => 
                    src.TotalAmount.HasValue ? Ep2ContainerAmountConverter.Create(src.TotalAmount, src.CurrencyCode, src.CurrencyExponent) : null));
        
        // mapping from unversioned DataDictionary to version specific DataDictionary
        mapperCfg.CreateMap<UnversionedInfo, Info>()
            .ForMember(x => x.CurrencyCode,
                opt => opt.MapFrom(src =>
                    src.TotalAmount != null ? src.TotalAmount.CurrencyCode : default(short?)))
            .ForMember(x => x.CurrencyExponent,
                opt => opt.MapFrom(src =>
                    src.TotalAmount != null ? src.TotalAmount.CurrencyExponent : default(byte?)))
            .ForMember(x => x.FeeAmount,
                opt => opt.MapFrom(src =>
                    src.Fee != null ? src.Fee.Value : default(long?)))
            .ForMember(x => x.FirstRateAmount,
                opt => opt.MapFrom(src =>
                    src.FirstRate != null ? src.FirstRate.Value : default(long?)))
            .ForMember(x => x.SubsequentRatesAmount,
                opt => opt.MapFrom(src =>
                    src.SubsequentRates != null ? src.SubsequentRates.Value : default(long?)))
            .ForMember(x => x.TotalAmount,
                opt => opt.MapFrom(src =>
                    src.TotalAmount != null ? src.TotalAmount.Value : default(long?)))
            .ForMember(x => x.ParentContainer, opt => opt.Ignore())
            .ForMember(x => x.Ep2Extensions, opt => opt.Ignore());
    }
}
