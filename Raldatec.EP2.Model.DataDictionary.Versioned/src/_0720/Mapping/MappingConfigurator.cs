/*
 * Registers every AutoMapper conversion between the unversioned data dictionary and the 0720 wire
 * model on one shared configuration expression. One date converter and one date-time converter are
 * built from the configured time zone. They go to the common type maps and to each message or
 * container mapping that needs them. Scalar, bitmap, record-reference, encrypted-element and
 * extension converters are registered next, then the per-message and per-container maps. Nothing
 * is mapped here; the caller builds a mapper from the filled expression afterwards.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Mapping
{
    using System.Collections.Generic;
    using Raldatec.EP2.Model.DataDictionary.Unversioned;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
    using Raldatec.EP2.Model.Extensions;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using AutoMapper.Configuration;
    using AuthorisationResponse = Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;
    using UnversionedRecordOrderReference = Raldatec.EP2.Model.DataDictionary.Unversioned.Container.RecordOrderReference;
    using VersionedRecordOrderReference = Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container.RecordOrderReference;

    /// <summary>
    /// Registers all mappings between the unversioned model and version 0720.
    /// </summary>
    public class MappingConfigurator
    {
        /// <summary>
        /// Version tag handed only to the extensions converter, so extension elements are resolved
        /// against the 0720 definitions rather than another version's.
        /// </summary>
        private const string ep2Version = "0720";

        /// <summary>
        /// Reads the time zone from the internationalization configuration before anything else is
        /// registered, so that argument must not be null. The logger reaches only the authorisation
        /// result converter, and the extension provider reaches only the extensions converter.
        /// </summary>
        internal static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // Date-only converter for the shared type maps and for the init server and admin data
            // containers; one instance is reused by all of them.
            var dateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
            // Date-time converter shared by the authorisation, deferred authorisation and reversal
            // requests, the batch containers, original data elements and the reconciliation
            // header.
            var dateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            // The version-independent type maps receive the same date converter, so dates convert
            // with the same time zone everywhere in this configuration.
            Versioned.Mapping.TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, dateConverter);

            // Collapses a whole unversioned authorisation response into a single short result
            // code; this is the only registration in the method that is given the logger.
            mapperCfg.CreateMap<AuthorisationResponse, short>().ConvertUsing(new Converter.AuthorisationResultConverter(logger));
            // This direction uses a dedicated converter, while the reverse direction on the next
            // line uses the generic nullable short-to-enum converter.
            mapperCfg.CreateMap<ItemAuthorisationResult?, short?>().ConvertUsing(new Converter.ItemAuthorisationResultConverter());
            mapperCfg.CreateMap<short?, ItemAuthorisationResult?>().ConvertUsing(new NullableShortToEnumConverter<ItemAuthorisationResult>());
            // Bitmap conversion is split into two converter classes, one for each direction,
            // unlike the record order reference converter below.
            mapperCfg.CreateMap<TerminalOptionsBitmap, byte[]>().ConvertUsing(new Converter.TerminalOptionsBitmapConverter());
            mapperCfg.CreateMap<byte[], TerminalOptionsBitmap>().ConvertUsing(new Converter.BitmapToTerminalOptionsConverter());
            // A single versioned record order reference container expands into a list of
            // unversioned references; the next line folds the list back.
            mapperCfg.CreateMap<VersionedRecordOrderReference, List<UnversionedRecordOrderReference>>().ConvertUsing(new Converter.RecordsOrderReferenceConverter());
            // Same converter class as the line above, but a separate instance, so each direction
            // has its own object.
            mapperCfg.CreateMap<List<UnversionedRecordOrderReference>, VersionedRecordOrderReference>().ConvertUsing(new Converter.RecordsOrderReferenceConverter());
            // Expiration dates and plain strings both become encrypted string elements through the
            // same converter class, each registration with its own instance built from the
            // internationalization configuration.
            mapperCfg.CreateMap<ExpirationDate, Ep2EncryptedDataElement<string>>().ConvertUsing(new CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));
            mapperCfg.CreateMap<string, Ep2EncryptedDataElement<string>>().ConvertUsing(new CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));

            // One extensions converter instance serves both directions below, so any state it
            // keeps is shared between reading and writing extensions.
            var extensionsConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);
            // Maps extension dictionaries keyed by string from the unversioned extension type to
            // the versioned extension element type.
            mapperCfg.CreateMap<IDictionary<string, Ep2Extension>, IDictionary<string, Ep2ExtensionElement>>().ConvertUsing(extensionsConverter);
            mapperCfg.CreateMap<IDictionary<string, Ep2ExtensionElement>, IDictionary<string, Ep2Extension>>().ConvertUsing(extensionsConverter);

            // Encrypted data element mapping comes from the shared versioned mapping namespace,
            // not from the 0720 namespace used for the maps that follow.
            Versioned.Mapping.EncryptedDataElementMapping.CreateMap(mapperCfg);

            // Messages
            Messages.ErrorNotificationMessageMapping.CreateMap(mapperCfg);
            // Configuration-data maps for the COI group; the SIINIT and SICONFIG groups below
            // register parallel sets of message maps under their own namespaces.
            Messages.COI.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.SessionEndMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.SessionStartMessageMapping.CreateMap(mapperCfg);
            // SICONFIG repeats the SIINIT set and adds config request and response plus reset
            // terminal ack and notification maps.
            Messages.SICONFIG.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ResetTerminalAckMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ResetTerminalNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.SessionEndMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.SessionStartMessageMapping.CreateMap(mapperCfg);
            // Authorisation, deferred authorisation and reversal notification maps take the
            // date-time converter; their acknowledgement and response counterparts are registered
            // without it.
            Messages.FE.AuthorisationRequestMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            Messages.FE.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            Messages.FE.DeferredAuthorisationRequestMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            Messages.FE.DeferredAuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            Messages.FE.ReversalAckMessageMapping.CreateMap(mapperCfg);
            Messages.FE.ReversalNotificationMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            // Submission and reconciliation file maps close the message section; none of these
            // four is given a converter.
            Messages.MISUBM.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            Messages.MISUBM.DataSubmissionFileMapping.CreateMap(mapperCfg);
            Messages.MIREC.ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            Messages.MIREC.ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // Containers
            Container.AcquirerConfigDataMapping.CreateMap(mapperCfg);
            Container.AcquirerContactAddrMapping.CreateMap(mapperCfg);
            // The init server and admin data containers, together with their status variants, are
            // given the date-only converter.
            Container.AcquirerInitServerDataMapping.CreateMap(mapperCfg, dateConverter);
            Container.AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, dateConverter);
            Container.AdditionalInfoMapping.CreateMap(mapperCfg);
            Container.AdminDataMapping.CreateMap(mapperCfg, dateConverter);
            Container.AdminDataStatusMapping.CreateMap(mapperCfg, dateConverter);
            Container.AsrpDataMapping.CreateMap(mapperCfg);
            Container.AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
            // The four batch data containers are given the date-time converter.
            Container.BatchDataFinancialMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.BatchDataDeferredFinancialMapping.CreateMap(mapperCfg, dateTimeConverter);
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
            // The original data elements and original reservation EMV data maps take the date-time
            // converter, while original reservation data and original transaction data, next to
            // them, do not.
            Container.OriginalDataElementsMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.OriginalReservationEmvDataMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.OriginalReservationDataMapping.CreateMap(mapperCfg);
            Container.OriginalTransactionDataMapping.CreateMap(mapperCfg);
            Container.PetrolPosdDataMapping.CreateMap(mapperCfg);
            Container.RemoveConfigDataMapping.CreateMap(mapperCfg);
            Container.ProductRecordsMapping.CreateMap(mapperCfg);
            // The reconciliation advice file header is the last container map that receives a
            // converter; every container map registered after it takes only the configuration.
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
