/*
 * Converts installment payment data between the versioned 0720 container and the unversioned
 * container through two AutoMapper maps. The versioned side keeps fee and total as plain amounts
 * that share one currency code and exponent. The unversioned side holds each amount as an object
 * with its own currency. Going to unversioned, each amount is combined with the shared currency
 * fields through Ep2ContainerAmountConverter.Create, and stays null when the amount is null. Going
 * back, the shared currency fields come from TotalAmount alone.
 */
using Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using AutoMapper;
using AutoMapper.Configuration;
using System;
using System.Linq;
using AboContainer = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container;
using UboContainer = Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Container;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping.Container
{
    public static class InstallmentPaymentDataMapping
    {
        /// <summary>
        /// Both directions are registered on the given configuration, so this must run before a
        /// mapper is built from it. Example: from unversioned, a TotalAmount with Value 1500,
        /// CurrencyCode 978 and exponent 2 gives TotalAmount 1500, CurrencyCode 978 and
        /// CurrencyExponent 2. A null TotalAmount leaves all three null even when Fee is set, and
        /// Fee's own currency is not carried over.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            //Map to unversioned
            mapperCfg.CreateMap<AboContainer.InstallmentPaymentData, UboContainer.InstallmentPaymentData>()
                .ForMember(x => x.Fee, opt => { opt.MapFrom(src => src.FeeAmount != null ? Ep2ContainerAmountConverter.Create(src.FeeAmount, src.CurrencyCode, src.CurrencyExponent) : null); })
                .ForMember(x => x.TotalAmount, opt => { opt.MapFrom(src => src.TotalAmount != null ? Ep2ContainerAmountConverter.Create(src.TotalAmount, src.CurrencyCode, src.CurrencyExponent) : null); }); ;

            //Map from unversioned
            mapperCfg.CreateMap<UboContainer.InstallmentPaymentData, AboContainer.InstallmentPaymentData>()
                .ForMember(x => x.AnnualPercentage, opt => { opt.MapFrom(src => src.AnnualPercentage); })
                .ForMember(x => x.AnnualPercentageExponent, opt => { opt.MapFrom(src => src.AnnualPercentageExponent); })
                .ForMember(x => x.CurrencyCode, opt => { opt.MapFrom(src => src.TotalAmount != null ? (Nullable<short>)src.TotalAmount.CurrencyCode : default(Nullable<short>)); })
                .ForMember(x => x.CurrencyExponent, opt => { opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.CurrencyExponent : default(Nullable<byte>)); })
                .ForMember(x => x.FeeAmount, opt => { opt.MapFrom(src => src.Fee != null ? src.Fee.Value : default(Nullable<long>)); })
                .ForMember(x => x.TotalAmount, opt => { opt.MapFrom(src => src.TotalAmount != null ? src.TotalAmount.Value : default(Nullable<long>)); })

                .ForMember(x => x.ParentContainer, opt => {
                    // ParentContainer and Ep2Extensions are excluded, so mapping leaves them at
                    // the values the destination already has.
                    opt.Ignore();
                })
                .ForMember(x => x.Ep2Extensions, opt => { opt.Ignore(); })
                ;
        }
    }
}
