/*
 * Registers the two AutoMapper maps between the 0510 versioned TerminalConfigData and the
 * unversioned container of the same name. In the versioned-to-unversioned direction, members gain
 * the Terminal prefix, PmsId goes through PmsIdConverter, and a set of unversioned members is
 * ignored. The reverse map drops the prefix, converts PmsId back with the converter's other
 * method, and ignores ParentContainer. Both maps exist only on the configuration expression passed
 * in, so CreateMap has to run before a mapper configuration is built from that expression.
 */
using System;
using System.Linq;
using AutoMapper;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container;
using Raldatec.EP2.Model.Security;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container
{
    /// <summary>
    /// Holds no state; the maps live only inside whatever configuration expression CreateMap
    /// receives.
    /// </summary>
    public static class TerminalConfigDataMapping
    {
        /// <summary>
        /// Members not named in a ForMember call are matched by identical names under AutoMapper's
        /// conventions, so a property renamed on either side stops mapping unless it gets an
        /// explicit rule here. Ignored destination members keep their default, or the existing
        /// value when mapping into an existing instance, and configuration validation does not
        /// report them as unmapped. For example, a versioned CountryCode lands in
        /// TerminalCountryCode and the reverse map copies it back to CountryCode.
        /// ContactlessDefaultCurrencyCode is never filled from a versioned object, so after a round
        /// trip from unversioned to versioned and back into a new instance, it is left at its
        /// default.
        /// </summary>
        public static void CreateMap(AutoMapper.Configuration.MapperConfigurationExpression mapperCfg)
        {
            // configuration for mapping from versioned DTO to unversioned DTO
            mapperCfg.CreateMap<TerminalConfigData, Unversioned.Container.TerminalConfigData>()
                .ForMember(dst => dst.ContactlessRrpParameters, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalOptionsBitmap, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId)))
                .ForMember(dst => dst.MultipleReversalLimit, opt => opt.Ignore())
                .ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessDefaultAuthorisationAmount, opt => opt.Ignore())
                .ForMember(dst => dst.ContactlessDefaultCurrencyCode, opt => opt.Ignore())
                .ForMember(dst => dst.CommunicationAddressPms, opt => opt.Ignore())
                .ForMember(dst => dst.CommunicationAddressScConfig, opt => opt.Ignore())
                .ForMember(dst => dst.MaxStorageDeferredPercentage, opt => opt.Ignore())
                .ForMember(dst => dst.PepperPANSurrogateMerchant, opt => opt.Ignore())
                .ForMember(dst => dst.SetOfContactlessTerminalCapabilities, opt => opt.Ignore())
                .ForMember(dst => dst.TerminalCapabilities, opt => opt.MapFrom(src => src.Capabilities))
                .ForMember(dst => dst.TerminalCountryCode, opt => opt.MapFrom(src => src.CountryCode))
                .ForMember(dst => dst.TerminalLocalLanguage, opt => opt.MapFrom(src => src.LocalLanguage))
                .ForMember(dst => dst.TerminalProduct, opt => opt.MapFrom(src => src.Product))
                .ForMember(dst => dst.TerminalRiskManagementCapability, opt => opt.MapFrom(src => src.RiskManagementCapability))
                .ForMember(dst => dst.TerminalSupplierId, opt => opt.MapFrom(src => src.SupplierId))
                .ForMember(dst => dst.TerminalSupplierName, opt => opt.MapFrom(src => src.SupplierName))
                .ForMember(dst => dst.TerminalTrxFunctionsCapability, opt => opt.MapFrom(src => src.TrxFunctionsCapabilities))
                .ForMember(dst => dst.TerminalType, opt => opt.MapFrom(src => src.Type))
                .ForMember(dst => dst.TimeoutCheckInServerCommunication, opt => opt.Ignore())
                .ForMember(dst => dst.TransactionLimitDeferredAuthorisation, opt => opt.Ignore());

            // configuration for mapping from unversioned DTO to versioned DTO
            mapperCfg.CreateMap<Unversioned.Container.TerminalConfigData, TerminalConfigData>()
                .ForMember(dst => dst.ParentContainer, opt => opt.Ignore())
                .ForMember(dst => dst.PmsId, opt => opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId)))
                .ForMember(dst => dst.Capabilities, opt => opt.MapFrom(src => src.TerminalCapabilities))
                .ForMember(dst => dst.CountryCode, opt => opt.MapFrom(src => src.TerminalCountryCode))
                .ForMember(dst => dst.LocalLanguage, opt => opt.MapFrom(src => src.TerminalLocalLanguage))
                .ForMember(dst => dst.Product, opt => opt.MapFrom(src => src.TerminalProduct))
                .ForMember(dst => dst.RiskManagementCapability, opt => opt.MapFrom(src => src.TerminalRiskManagementCapability))
                .ForMember(dst => dst.SupplierId, opt => opt.MapFrom(src => src.TerminalSupplierId))
                .ForMember(dst => dst.SupplierName, opt => opt.MapFrom(src => src.TerminalSupplierName))
                .ForMember(dst => dst.TrxFunctionsCapabilities, opt => opt.MapFrom(src => src.TerminalTrxFunctionsCapability))
                .ForMember(dst => dst.Type, opt => opt.MapFrom(src => src.TerminalType))
                ;
        }
    }
}
