/*
 * Registers all the AutoMapper maps that convert between the unversioned EP2 data dictionary and
 * its 0730 versioned types, on one MapperConfigurationExpression supplied by the caller.
 * CreateMaps first builds a date converter and a date-time converter from the configured time zone
 * and hands the date converter to TypeMapping. It then adds direct ConvertUsing maps for
 * authorisation results, the terminal options bitmap, record order references, encrypted strings
 * and extension dictionaries. After that it delegates to the message mapping classes, grouped by
 * protocol, and to the container mapping classes, passing the shared converters only to those that
 * take them.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping.Messages;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Mapping {

    /// <summary>
    /// Configures the Mapper
    /// </summary>
    public class MappingConfigurator {
        /// <summary>
        /// Version key passed only to Ep2ExtensionsConverter, together with the extension provider,
        /// when that converter is built further down.
        /// </summary>
        private const string ep2Version = "0730";
        /// <summary>
        /// Adds the mapping configuration to the given MapperConfigurationExpression
        /// </summary>
        /// <param name="mapperCfg">The mapping configuration expression.</param>
        internal static void CreateMaps(IEp2ModelLogger logger, global::AutoMapper.Configuration.MapperConfigurationExpression mapperCfg, Extensions.IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration) {
            // mapping to the Versioned types is done in the _0730.Mapping.Messages.* mappings
            // mapping to the Versioned types from DE is done in the _0730.Mapping.Container.* mappings

            var dateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
            // Both converters use the same time zone. The date converter goes to TypeMapping and
            // to the admin and init server data mappings. The date-time converter goes to the FE
            // request, batch data, original data and reconciliation header mappings, so changing
            // the time zone moves all of them together.
            var dateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            // General type-level maps, given the whole internationalization configuration plus the
            // date converter; every specific map below is added to the same expression.
            TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, dateConverter);

            //FE
            mapperCfg.CreateMap<AuthorisationResponse, short>().ConvertUsing(new EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter.AuthorisationResultConverter(logger));
            // PureMapper conversion of non-mandatory element : default value NULL
            mapperCfg.CreateMap<ItemAuthorisationResult?, short?>().ConvertUsing(new EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter.ItemAuthorisationResultConverter());
            // Reverse of the map above, so an item authorisation result can go to a nullable short
            // and back; this direction uses the generic nullable short-to-enum converter instead
            // of a dedicated class.
            mapperCfg.CreateMap<short?, ItemAuthorisationResult?>().ConvertUsing(new NullableShortToEnumConverter<ItemAuthorisationResult>());

            // default conversion of TerminalOptionsBitmap 
            mapperCfg.CreateMap<TerminalOptionsBitmap, byte[]>().ConvertUsing(new EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter.TerminalOptionsBitmapConverter());
            // Inverse of the map above, so a terminal options bitmap can be turned into bytes and
            // restored; each direction has its own converter class.
            mapperCfg.CreateMap<byte[], TerminalOptionsBitmap>().ConvertUsing(new EP2.Model.DataDictionary.Versioned._0730.Mapping.Converter.BitmapToTerminalOptionsConverter());

            // mapping CCRT RecordOrderReference [v0730]->[unversioned] 
            mapperCfg.CreateMap<EP2.Model.DataDictionary.Versioned._0730.Container.RecordOrderReference, List<RecordOrderReference>>().ConvertUsing(new RecordsOrderReferenceConverter());
            // The same converter class handles both directions between the single 0730 container
            // and the list of unversioned records, but each map gets its own instance.
            mapperCfg.CreateMap<List<RecordOrderReference>, EP2.Model.DataDictionary.Versioned._0730.Container.RecordOrderReference>().ConvertUsing(new RecordsOrderReferenceConverter());

            // mapping expirationDate(unversioned) to encrypted item(v0730)
            mapperCfg.CreateMap<Unversioned.ExpirationDate, EP2.Model.DataDictionary.Versioned.Common.Ep2EncryptedDataElement<string>>().ConvertUsing(new EP2.Model.DataDictionary.Versioned.Mapping.Converter.CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));
            // A bare string reaches the same encrypted element type through the same converter
            // class as ExpirationDate, and each registration builds its own instance from the
            // internationalization configuration.
            mapperCfg.CreateMap<string, EP2.Model.DataDictionary.Versioned.Common.Ep2EncryptedDataElement<string>>().ConvertUsing(new EP2.Model.DataDictionary.Versioned.Mapping.Converter.CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));

            // One converter instance, bound to the extension provider and the 0730 version key,
            // serves both extension dictionary directions below.
            var ep2ExtensionsConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);
            // Unversioned extension dictionary to the versioned extension element dictionary, both
            // keyed by string.
            mapperCfg.CreateMap<IDictionary<string, Raldatec.EP2.Model.Extensions.Ep2Extension>, IDictionary<string, Ep2ExtensionElement>>().ConvertUsing(ep2ExtensionsConverter);
            // Reverse direction on the same instance, so reading and writing extensions always use
            // the same provider and version key.
            mapperCfg.CreateMap<IDictionary<string, Ep2ExtensionElement>, IDictionary<string, Raldatec.EP2.Model.Extensions.Ep2Extension>>().ConvertUsing(ep2ExtensionsConverter);

            // The encrypted data element maps come from the shared versioned Mapping namespace,
            // not from the 0730 one.
            Model.DataDictionary.Versioned.Mapping.EncryptedDataElementMapping.CreateMap(mapperCfg);
            // Error notification message map, registered outside the protocol groups and given no
            // converter.
            ErrorNotificationMessageMapping.CreateMap(mapperCfg);

            //COI - Configuration over IP
            Messages.COI.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            // Like every COI entry, this takes only the expression; none of the COI message
            // mappings receives a date or date-time converter.
            Messages.COI.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);

            // SIINIT
            Messages.SIINIT.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            // SIINIT and SICONFIG mapping classes share names such as ConfigDataAckMessageMapping,
            // so the Messages.* namespace prefix chooses the group, and both sets are registered.
            Messages.SIINIT.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            // Remove config data messages; the container-level RemoveConfigDataMapping is
            // registered separately further down.
            Messages.SIINIT.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.SessionEndMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.SessionStartMessageMapping.CreateMap(mapperCfg);

            // SICONFIG
            Messages.SICONFIG.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            // SICONFIG repeats every SIINIT message map and adds config data request and response
            // plus reset terminal ack and notification; all of them take only the expression.
            Messages.SICONFIG.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            // Config data request and response are registered both here and in the COI group, each
            // from its own namespace.
            Messages.SICONFIG.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            // Reset terminal ack and notification exist only in the SICONFIG group.
            Messages.SICONFIG.ResetTerminalAckMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.ResetTerminalNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.SessionEndMessageMapping.CreateMap(mapperCfg);
            Messages.SICONFIG.SessionStartMessageMapping.CreateMap(mapperCfg);

            // FE
            Messages.FE.AuthorisationRequestMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            // Response and ack maps take no converter, while the authorisation request, deferred
            // authorisation request and reversal notification maps get the date-time converter.
            // The AuthorisationResponse to short map registered above sits on the same expression.
            Messages.FE.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            Messages.FE.DeferredAuthorisationRequestMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            Messages.FE.DeferredAuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            Messages.FE.ReversalAckMessageMapping.CreateMap(mapperCfg);
            // Last FE message map, and the one FE notification that needs the date-time converter.
            Messages.FE.ReversalNotificationMessageMapping.CreateMap(mapperCfg, dateTimeConverter);

            //MISUBM
            Messages.MISUBM.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            // Data submission file and its ack; neither receives a converter.
            Messages.MISUBM.DataSubmissionFileMapping.CreateMap(mapperCfg);

            // MIREC
            Messages.MIREC.ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            // Reconciliation advice file response; the ReconciliationAdviceFileHeaderMapping
            // container map further down is the one in this area that takes the date-time
            // converter.
            Messages.MIREC.ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // DE

            // ASPR
            AcquirerConfigDataMapping.CreateMap(mapperCfg);

            // ASPR
            AcquirerContactAddrMapping.CreateMap(mapperCfg);

            // ASPR
            AcquirerInitServerDataMapping.CreateMap(mapperCfg, dateConverter);

            // ASPR
            AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, dateConverter);

            // PWI
            AdditionalInfoMapping.CreateMap(mapperCfg);
            
            // ASPR
            AdminDataMapping.CreateMap(mapperCfg, dateConverter);
            
            // ASPR
            AdminDataStatusMapping.CreateMap(mapperCfg, dateConverter);

            // ASPR
            AsrpDataMapping.CreateMap(mapperCfg);

            // PWI
            AutomatedAddressVerificationMapping.CreateMap(mapperCfg);

            // PWI
            BatchDataFinancialMapping.CreateMap(mapperCfg, dateTimeConverter);

            // PWI
            BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, dateTimeConverter);

            // PWI
            BatchDataDeferredFinancialMapping.CreateMap(mapperCfg, dateTimeConverter);

            // PWI
            BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, dateTimeConverter);

            // PWI
            CardProfileTableDataMapping.CreateMap(mapperCfg);

            // PWI
            CashbackAmountRangeMapping.CreateMap(mapperCfg);

            // PWI
            CertificationAuthDataMapping.CreateMap(mapperCfg);

            // PWI
            CommunicationAddressMapping.CreateMap(mapperCfg);

            // PWI
            ContactlessCashbackDataMapping.CreateMap(mapperCfg);

            // PWI
            ContactlessConfigurationOptionsMapping.CreateMap(mapperCfg);
            // A second mapping class for the contactless configuration options, registered
            // directly after ContactlessConfigurationOptionsMapping on the same expression.
            ContactlessConfigurationOptionsPureMapping.CreateMap(mapperCfg);

            // PWI
            ContactlessPanRetrievalDataMapping.CreateMap(mapperCfg);

            // PWI
            ContactlessRrpParametersMapping.CreateMap(mapperCfg);

            // PWI
            ContactlessTerminalCapabilitiesPerKernelMapping.CreateMap(mapperCfg);

            // PWI
            CurrencyDataMapping.CreateMap(mapperCfg);

            // PWI
            CustomerDataMapping.CreateMap(mapperCfg);

            // PWI
            DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);

            // PWI
            InfoItemMapping.CreateMap(mapperCfg);

            // PWI
            InstallmentMapping.CreateMap(mapperCfg);

            // PWI
            InstallmentPaymentDataMapping.CreateMap(mapperCfg);

            // PWI
            InstallmentPaymentDataPerNumberOfInstallmentsMapping.CreateMap(mapperCfg);

            // PWI
            ItemMapping.CreateMap(mapperCfg);

            // PWI
            MagStripeRangeMapping.CreateMap(mapperCfg);

            // PWI
            MagneticStripeLanguageMapping.CreateMap(mapperCfg);

            // PWI
            MerchantContactAddressMapping.CreateMap(mapperCfg);

            // PWI
            MerchantNameAndLocationMapping.CreateMap(mapperCfg);

            // PWI
            OriginalDataElementsMapping.CreateMap(mapperCfg, dateTimeConverter);

            // PWI
            OriginalReservationEmvDataMapping.CreateMap(mapperCfg, dateTimeConverter);

            // PWI
            OriginalReservationDataMapping.CreateMap(mapperCfg);

            // PWI
            OriginalTransactionDataMapping.CreateMap(mapperCfg);

            // PWI
            PetrolPosdDataMapping.CreateMap(mapperCfg);

            // PWI
            RemoveConfigDataMapping.CreateMap(mapperCfg);

            // PWI
            ProductRecordsMapping.CreateMap(mapperCfg);

            // MIREC
            // PWI

            ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, dateTimeConverter);

            // PWI
            RestrictionsPerAidMapping.CreateMap(mapperCfg);

            // PWI
            SupportedAsrpDataMapping.CreateMap(mapperCfg);

            // PWI
            TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);

            // PWI
            TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);

            // PWI
            TerminalConfigDataStatusMapping.CreateMap(mapperCfg);

            // PWI
            TerminalContactlessApplicationConfigDataMapping.CreateMap(mapperCfg);

            // PWI
            TerminalContactlessLimitMapping.CreateMap(mapperCfg);

            // PWI
            TerminalFloorLimitMapping.CreateMap(mapperCfg);

            // PWI
            TerminalConfigDataMapping.CreateMap(mapperCfg);

            // PWI
            ThresholdRandomSelectionMapping.CreateMap(mapperCfg);

            // PWI
            TransactionRangeMapping.CreateMap(mapperCfg);

            // PWI
            WalletMapping.CreateMap(mapperCfg);
        }
    }
}
