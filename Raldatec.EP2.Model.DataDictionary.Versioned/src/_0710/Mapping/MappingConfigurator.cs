/*
 * Registers on one AutoMapper configuration expression the conversions between the unversioned
 * model types and the types of this versioned namespace. It first builds two date converters from
 * the configured time zone and registers the shared type maps. Next come custom converters for
 * authorisation results, item results, terminal option bitmaps, record order references, encrypted
 * items and extensions. Last, it delegates to one mapping class per message and container type.
 * The date converters are created once and passed to every mapping that takes one, so all of those
 * maps convert in the same time zone. Nothing is mapped here; the maps take effect once a mapper
 * is built from the expression.
 */
using System.Collections.Generic;

using AutoMapper;
using AutoMapper.Configuration;

using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using Common = Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using COI = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.COI;
using FE = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.FE;
using MIREC = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.MIREC;
using MISUBM = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.MISUBM;
using SIINIT = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SIINIT;
using SICONFIG = Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping.Messages.SICONFIG;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0710.Mapping
{
    /// <summary>
    /// Holds no instance state; its only behaviour is the static CreateMaps, which is internal, so
    /// only code in the same assembly can call it.
    /// </summary>
    public class MappingConfigurator
    {
        /// <summary>
        /// Version tag passed only to the extensions converter, which receives it together with the
        /// extension provider.
        /// </summary>
        private const string ep2Version = "0710";

        /// <summary>
        /// Needs a non-null internationalizationConfiguration, because its TimeZone is read before
        /// anything else. The logger goes only to the authorisation result converter, and the
        /// extension provider goes only to the extensions converter.
        /// </summary>
        internal static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // Date-only and date-time values use separate converters built from the same time
            // zone; each instance is reused by every mapping below that takes it rather than
            // created per map.
            Ep2DateConverter dateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
            Ep2DateTimeConverter dateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            // Shared type maps come first and also receive the internationalization settings and
            // the date converter, alongside the message and container maps registered afterwards.
            TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, dateConverter);

            // Each ConvertUsing call replaces AutoMapper's member-by-member mapping for that exact
            // source and destination pair with the given converter; this one turns an
            // authorisation response into a short and is the only map here given the logger.
            mapperCfg.CreateMap<AuthorisationResponse, short>().ConvertUsing(new Converter.AuthorisationResultConverter(logger));
            // The two directions use different converters: the forward one is specific to item
            // results, and the reverse one is the generic nullable short to enum converter
            // instantiated for ItemAuthorisationResult.
            mapperCfg.CreateMap<ItemAuthorisationResult?, short?>().ConvertUsing(new Converter.ItemAuthorisationResultConverter());
            mapperCfg.CreateMap<short?, ItemAuthorisationResult?>().ConvertUsing(new NullableShortToEnumConverter<ItemAuthorisationResult>());
            // Terminal options are represented as a byte array on one side, and each direction has
            // its own converter, so a change to the bit layout has to be made in both.
            mapperCfg.CreateMap<TerminalOptionsBitmap, byte[]>().ConvertUsing(new Converter.TerminalOptionsBitmapConverter());
            mapperCfg.CreateMap<byte[], TerminalOptionsBitmap>().ConvertUsing(new Converter.BitmapToTerminalOptionsConverter());
            // A single versioned RecordOrderReference corresponds to a list of unversioned
            // references, and the reverse map turns such a list back into one value.
            mapperCfg.CreateMap<RecordOrderReference, List<Unversioned.Container.RecordOrderReference>>().ConvertUsing(new Mapping.Converter.RecordsOrderReferenceConverter());
            mapperCfg.CreateMap<List<Unversioned.Container.RecordOrderReference>, RecordOrderReference>().ConvertUsing(new Converter.RecordsOrderReferenceConverter());
            // Expiration dates and plain strings both become encrypted string elements through the
            // same converter type, each with its own instance built from the internationalization
            // settings.
            mapperCfg.CreateMap<ExpirationDate, Common.Ep2EncryptedDataElement<string>>().ConvertUsing(new CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));

            mapperCfg.CreateMap<string, Common.Ep2EncryptedDataElement<string>>().ConvertUsing(new CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));

            // One converter instance is registered for both dictionary directions below, so it has
            // to handle conversion each way with the same provider and version.
            Ep2ExtensionsConverter extConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);

            mapperCfg.CreateMap<IDictionary<string, Extensions.Ep2Extension>, IDictionary<string, Common.Ep2ExtensionElement>>().ConvertUsing(extConverter);
            mapperCfg.CreateMap<IDictionary<string, Common.Ep2ExtensionElement>, IDictionary<string, Extensions.Ep2Extension>>().ConvertUsing(extConverter);

            // Maps for encrypted data elements are registered before the per-message mappings,
            // which follow grouped by message family.
            EncryptedDataElementMapping.CreateMap(mapperCfg);

            ErrorNotificationMessageMapping.CreateMap(mapperCfg);
            COI.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            COI.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            COI.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            COI.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            COI.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);
            SIINIT.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            SIINIT.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            SIINIT.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            SIINIT.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            SIINIT.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            SIINIT.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            SIINIT.SessionEndMessageMapping.CreateMap(mapperCfg);
            SIINIT.SessionStartMessageMapping.CreateMap(mapperCfg);
            SICONFIG.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            SICONFIG.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            SICONFIG.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            SICONFIG.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            SICONFIG.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            SICONFIG.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            SICONFIG.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            SICONFIG.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            SICONFIG.ResetTerminalAckMessageMapping.CreateMap(mapperCfg);
            SICONFIG.ResetTerminalNotificationMessageMapping.CreateMap(mapperCfg);
            SICONFIG.SessionEndMessageMapping.CreateMap(mapperCfg);
            SICONFIG.SessionStartMessageMapping.CreateMap(mapperCfg);

            // Only the authorisation request and reversal notification maps take the date-time
            // converter; the other FE, MISUBM and MIREC maps receive just the configuration.
            FE.AuthorisationRequestMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            FE.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            FE.ReversalAckMessageMapping.CreateMap(mapperCfg);
            FE.ReversalNotificationMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            MISUBM.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            MISUBM.DataSubmissionFileMapping.CreateMap(mapperCfg);
            MIREC.ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            MIREC.ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // Each container map that handles dates is given one of the two shared converters on
            // its line, and that choice decides which date conversion the container's maps use.
            Container.AcquirerConfigDataMapping.CreateMap(mapperCfg);
            Container.AcquirerContactAddrMapping.CreateMap(mapperCfg);
            Container.AcquirerInitServerDataMapping.CreateMap(mapperCfg, dateConverter);
            Container.AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, dateConverter);
            Container.AdditionalInfoMapping.CreateMap(mapperCfg);
            Container.AdminDataMapping.CreateMap(mapperCfg, dateConverter);
            Container.AdminDataStatusMapping.CreateMap(mapperCfg, dateConverter);
            Container.AsrpDataMapping.CreateMap(mapperCfg);
            Container.AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
            Container.BatchDataFinancialMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.CardProfileTableDataMapping.CreateMap(mapperCfg);
            Container.CashbackAmountRangeMapping.CreateMap(mapperCfg);
            Container.CertificationAuthDataMapping.CreateMap(mapperCfg);
            Container.CommunicationAddressMapping.CreateMap(mapperCfg);
            Container.ContactlessCashbackDataMapping.CreateMap(mapperCfg);
            Container.ContactlessConfigurationOptionsMapping.CreateMap(mapperCfg);
            Container.ContactlessConfigurationOptionsPureMapping.CreateMap(mapperCfg);
            Container.ContactlessPanRetrievalDataMapping.CreateMap(mapperCfg);
            Container.ContactlessRrpParametersMapping.CreateMap(mapperCfg);
            Container.ContactlessTerminalCapabilitiesPerKernelMapping.CreateMap(mapperCfg);
            Container.CurrencyDataMapping.CreateMap(mapperCfg);
            Container.CustomerDataMapping.CreateMap(mapperCfg);
            Container.DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
            Container.InfoItemMapping.CreateMap(mapperCfg);
            Container.InstallmentMapping.CreateMap(mapperCfg);
            Container.InstallmentPaymentDataMapping.CreateMap(mapperCfg);
            Container.InstallmentPaymentDataPerNumberOfInstallmentsMapping.CreateMap(mapperCfg);
            Container.ItemMapping.CreateMap(mapperCfg);
            Container.MagStripeRangeMapping.CreateMap(mapperCfg);
            Container.MagneticStripeLanguageMapping.CreateMap(mapperCfg);
            Container.MerchantContactAddressMapping.CreateMap(mapperCfg);
            Container.MerchantNameAndLocationMapping.CreateMap(mapperCfg);
            Container.OriginalDataElementsMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.OriginalReservationEmvDataMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.OriginalReservationDataMapping.CreateMap(mapperCfg);
            Container.OriginalTransactionDataMapping.CreateMap(mapperCfg);
            Container.PetrolPosdDataMapping.CreateMap(mapperCfg);
            Container.RemoveConfigDataMapping.CreateMap(mapperCfg);
            Container.ProductRecordsMapping.CreateMap(mapperCfg);
            Container.ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.RestrictionsPerAidMapping.CreateMap(mapperCfg);
            Container.SupportedAsrpDataMapping.CreateMap(mapperCfg);
            Container.TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);
            Container.TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);
            Container.TerminalConfigDataStatusMapping.CreateMap(mapperCfg);
            Container.TerminalContactlessApplicationConfigDataMapping.CreateMap(mapperCfg);
            Container.TerminalContactlessLimitMapping.CreateMap(mapperCfg);
            Container.TerminalFloorLimitMapping.CreateMap(mapperCfg);
            Container.TerminalConfigDataMapping.CreateMap(mapperCfg);
            Container.ThresholdRandomSelectionMapping.CreateMap(mapperCfg);
            Container.TransactionRangeMapping.CreateMap(mapperCfg);
            Container.WalletMapping.CreateMap(mapperCfg);
        }
    }
}
