/*
 * Registers two AutoMapper maps between the versioned 0710 and unversioned forms of installment
 * payment data for one number of installments. Going to unversioned, each of the four nullable
 * amounts (fee, first rate, subsequent rates, total) is combined with the shared CurrencyCode and
 * CurrencyExponent through Ep2ContainerAmountConverter.Create, or becomes null when it has no
 * value. Going back, each amount object is flattened to its Value, and the currency pair is read
 * from TotalAmount alone. CreateMap must run on the configuration expression before a mapper is
 * built from it.
 */
using AutoMapper;
using AutoMapper.Configuration;

using System;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using unversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using versioned0710 = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Container {
    /// <summary>
    /// As an example, FeeAmount 150 with CurrencyCode 756 and CurrencyExponent 2 becomes
    /// Create(150, 756, 2), while a FeeAmount with no value yields a null Fee without calling
    /// Create. On the way back, a null TotalAmount makes both CurrencyCode and CurrencyExponent
    /// null even when Fee, FirstRate or SubsequentRates are set. A currency carried only by those
    /// other amounts is not written back. ParentContainer and Ep2Extensions are ignored, so the
    /// mapper leaves them for other code to set.
    /// </summary>
    public static class InstallmentPaymentDataPerNumberOfInstallmentsMapping {

        // You can find a lot of samples for AutoMapper here:
        // https://github.com/AutoMapper/AutoMapper/wiki/Conditional-mapping
        //
        // It also shows some important lamdba functions you can use to map
        // information even when the class objects are different.

        public static void CreateMap(MapperConfigurationExpression mapperCfg) {
            // Generated Map from Type 'Container' to Container unversioned
            mapperCfg.CreateMap<versioned0710.InstallmentPaymentDataPerNumberOfInstallments, unversioned.InstallmentPaymentDataPerNumberOfInstallments>()
                .ForMember(x => x.Fee,
                              opt => opt.MapFrom(src => src.FeeAmount.HasValue ? Ep2ContainerAmountConverter.Create(src.FeeAmount, src.CurrencyCode, src.CurrencyExponent) : null)
                          )
                .ForMember(x => x.FirstRate,
                              opt => opt.MapFrom(src => src.FirstRateAmount.HasValue ? Ep2ContainerAmountConverter.Create(src.FirstRateAmount, src.CurrencyCode, src.CurrencyExponent) : null)
                          )
                .ForMember(x => x.SubsequentRates,
                              opt => opt.MapFrom(src => src.SubsequentRatesAmount.HasValue ? Ep2ContainerAmountConverter.Create(src.SubsequentRatesAmount, src.CurrencyCode, src.CurrencyExponent) : null)
                          )
                .ForMember(x => x.TotalAmount,
                              opt => opt.MapFrom(src => src.TotalAmount.HasValue ? Ep2ContainerAmountConverter.Create(src.TotalAmount, src.CurrencyCode, src.CurrencyExponent) : null)
                          );

            // Generated Map from Container unversioned to 'Container'
            mapperCfg.CreateMap<unversioned.InstallmentPaymentDataPerNumberOfInstallments, versioned0710.InstallmentPaymentDataPerNumberOfInstallments>()
                .ForMember(x => x.CurrencyCode,
                              opt => opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.CurrencyCode : (short?)null)
                          )
                .ForMember(x => x.CurrencyExponent,
                              opt => opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.CurrencyExponent : (byte?)null)
                          )
                .ForMember(x => x.FeeAmount,
                              opt => opt.MapFrom(src => src.Fee != null ? src.Fee.Value : (long?)null)
                          )
                .ForMember(x => x.FirstRateAmount,
                              opt => opt.MapFrom(src => src.FirstRate != null ? src.FirstRate.Value : (long?)null)
                          )
                .ForMember(x => x.SubsequentRatesAmount,
                              opt => opt.MapFrom(src => src.SubsequentRates != null ? src.SubsequentRates.Value : (long?)null)
                          )
                .ForMember(x => x.TotalAmount,
                              opt => opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.Value : (long?)null)
                          )
                .ForMember(x => x.ParentContainer,
                              opt => opt.Ignore()
                          )
                .ForMember(x => x.Ep2Extensions,
                              opt => opt.Ignore()
                          );
        }
    }
}
