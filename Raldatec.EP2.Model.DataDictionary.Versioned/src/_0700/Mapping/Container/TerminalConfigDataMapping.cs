/*
 * Registers two-way AutoMapper rules between the versioned 0700 TerminalConfigData container and
 * the unversioned TerminalConfigData. Most members differ only by a "Terminal" prefix and are
 * paired by name, and the PMS identifier goes through PmsIdConverter in each direction. Two
 * nullable flags are folded into a TerminalOptionsBitmap on the way in and unpacked on the way
 * back. Destination members with no counterpart on the source are ignored, so they keep their
 * defaults instead of being reported as unmapped.
 */
using System;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Converter;
using Raldatec.EP2.Model.Security;
using UnversionedTerminalConfigData = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.TerminalConfigData;
using ContactlessTerminalCapabilitiesUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.ContactlessTerminalCapabilities;
using ContactlessRrpParametersUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.ContactlessRrpParameters;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping.Container
{
    public static class TerminalConfigDataMapping
    {
        /// <summary>
        /// Adds both maps to the given configuration expression, so it must run before a mapper is
        /// built from that configuration. Nested containers are mapped by AutoMapper only if maps
        /// for their own types exist in the same configuration.
        /// </summary>
        public static void CreateMap(MapperConfigurationExpression mapperCfg)
        {
            // Map TerminalConfigData: Versioned -> Unversioned
            mapperCfg.CreateMap<TerminalConfigData, UnversionedTerminalConfigData>()
                .ForMember(dst => dst.PmsId, opt => {
                    // The identifier needs a conversion, not a plain copy, so ConvertToDomainModel
                    // handles this direction and ConvertToEp2Model handles the reverse.
                    opt.MapFrom(src => PmsIdConverter.ConvertToDomainModel(src.PmsId));
                })
                .ForMember(dst => dst.StaticKeyPanReceipt, opt => { opt.Ignore(); })
                .ForMember(dst => dst.SetOfContactlessTerminalCapabilities, opt => {
                    // The versioned property and the unversioned "SetOf" property have different
                    // names. AutoMapper therefore needs this explicit pairing to carry the
                    // contactless capabilities across.
                    opt.MapFrom(src => src.ContactlessTerminalCapabilities);
                })
                .ForMember(dst => dst.TerminalCapabilities, opt => {
                    opt.MapFrom(src => src.Capabilities);
                })
                .ForMember(dst => dst.TerminalCountryCode, opt => {
                    opt.MapFrom(src => src.CountryCode);
                })
                .ForMember(dst => dst.TerminalLocalLanguage, opt => {
                    opt.MapFrom(src => src.LocalLanguage);
                })
                .ForMember(dst => dst.TerminalOptionsBitmap, opt => {
                    // A flag becomes true only when it is present and equals 1. For example, null
                    // gives false, 1 gives true and 2 gives false, so any value other than 1 reads
                    // as "not set".
                    opt.MapFrom(src => new TerminalOptionsBitmap
                    {
                        PartialApprovalCapability = src.PartialApprovalCapability.HasValue && src.PartialApprovalCapability == 1,
                        MultipleReversal = src.MultipleReversalFlag.HasValue && src.MultipleReversalFlag == 1
                    });
                })
                .ForMember(dst => dst.MaxStorageDeferredPercentage, opt => { opt.Ignore(); })
                .ForMember(dst => dst.MultipleShiftReversalNotAllowedFlag, opt => { opt.Ignore(); })
                .ForMember(dst => dst.PepperPANSurrogateMerchant, opt => { opt.Ignore(); })
                .ForMember(dst => dst.TerminalProduct, opt => {
                    opt.MapFrom(src => src.Product);
                })
                .ForMember(dst => dst.TerminalRiskManagementCapability, opt => {
                    opt.MapFrom(src => src.RiskManagementCapability);
                })
                .ForMember(dst => dst.TerminalSupplierId, opt => {
                    opt.MapFrom(src => src.SupplierId);
                })
                .ForMember(dst => dst.TerminalSupplierName, opt => {
                    opt.MapFrom(src => src.SupplierName);
                })
                .ForMember(dst => dst.ContactlessRrpParameters, opt => {
                    // The names match, but the element types differ between the versioned and
                    // unversioned namespaces, so the nested map for these types does the
                    // conversion.
                    opt.MapFrom(src => src.ContactlessRrpParameters);
                })
                .ForMember(dst => dst.TerminalTrxFunctionsCapability, opt => {
                    opt.MapFrom(src => src.TrxFunctionsCapabilities);
                })
                .ForMember(dst => dst.TerminalType, opt => {
                    opt.MapFrom(src => src.Type);
                })
                .ForMember(dst => dst.TimeoutCheckInServerCommunication, opt => { opt.Ignore(); })
                .ForMember(dst => dst.TransactionLimitDeferredAuthorisation, opt => { opt.Ignore(); });

            // Map TerminalConfigData: Unversioned -> Versioned
            mapperCfg.CreateMap<UnversionedTerminalConfigData, TerminalConfigData>()
                .ForMember(dst => dst.ParentContainer, opt => { opt.Ignore(); })
                .ForMember(dst => dst.PmsId, opt => {
                    // This is the reverse of the conversion on the forward PmsId map, so the two
                    // converters must stay inverses for a round trip to keep the identifier.
                    opt.MapFrom(src => PmsIdConverter.ConvertToEp2Model(src.PmsId));
                })
                .ForMember(dst => dst.ContactlessTerminalCapabilities, opt => {
                    opt.MapFrom(src => src.SetOfContactlessTerminalCapabilities);
                })
                .ForMember(dst => dst.Capabilities, opt => {
                    opt.MapFrom(src => src.TerminalCapabilities);
                })
                .ForMember(dst => dst.CountryCode, opt => {
                    opt.MapFrom(src => src.TerminalCountryCode);
                })
                .ForMember(dst => dst.LocalLanguage, opt => {
                    opt.MapFrom(src => src.TerminalLocalLanguage);
                })
                .ForMember(dst => dst.Product, opt => {
                    opt.MapFrom(src => src.TerminalProduct);
                })
                .ForMember(dst => dst.RiskManagementCapability, opt => {
                    opt.MapFrom(src => src.TerminalRiskManagementCapability);
                })
                .ForMember(dst => dst.PartialApprovalCapability, opt => {
                    // The bool from the bitmap lands in a member that the forward map treats as
                    // nullable and compares with 1. AutoMapper's type conversion must therefore
                    // turn true into 1 for a round trip to keep the flag.
                    opt.MapFrom(src => src.TerminalOptionsBitmap.PartialApprovalCapability);
                })
                .ForMember(dst => dst.MultipleReversalFlag, opt => {
                    // The same applies here: MultipleReversal must come back as 1 when true, or
                    // the forward map will read it as false.
                    opt.MapFrom(src => src.TerminalOptionsBitmap.MultipleReversal);
                })
                .ForMember(dst => dst.SupplierId, opt => {
                    opt.MapFrom(src => src.TerminalSupplierId);
                })
                .ForMember(dst => dst.SupplierName, opt => {
                    opt.MapFrom(src => src.TerminalSupplierName);
                })
                .ForMember(dst => dst.TrxFunctionsCapabilities, opt => {
                    opt.MapFrom(src => src.TerminalTrxFunctionsCapability);
                })
                .ForMember(dst => dst.Type, opt => {
                    // The unversioned members that the forward map ignores have no counterpart
                    // here, so they are dropped when mapping back to the versioned container.
                    opt.MapFrom(src => src.TerminalType);
                });
        }
    }
}
