/*
 * Registers every AutoMapper map the 0620 data-dictionary version needs into one
 * MapperConfigurationExpression supplied by the caller. CreateMaps first builds a date converter
 * and a date-time converter from the configured time zone and hands them to TypeMapping. It then
 * registers converter-backed maps for authorisation results, item authorisation results and
 * extension dictionaries. Finally it calls the CreateMap of each message and container mapping
 * class, passing the shared converter instances to the mappings that need them. The only state is
 * mapperCfg, which collects all registrations.
 */
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping
{
    using System.Collections.Generic;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
    using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Container;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Converter;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.FE;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.MIREC;
    using Raldatec.EP2.Model.DataDictionary.Versioned._0620.Mapping.Messages.MISUBM;
    using Raldatec.EP2.Model.Extensions;
    using Raldatec.EP2.Model.ModelRepository.Contract;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
    using AutoMapper.Configuration;

    /// <summary>
    /// Provides mapping configuration between messages and container with other representation (e.g. Ep2Configuration Object)
    /// using AutoMapper.
    /// </summary>
    public class MappingConfigurator
    {
        /// <summary>
        /// Version key passed to Ep2ExtensionsConverter together with the extension provider, so
        /// extension dictionaries are converted for version 0620.
        /// </summary>
        private const string ep2Version = "0620";

        /// <summary>
        /// Adds maps to mapperCfg and does not build a mapper. The logger is used here only by
        /// AuthorisationResultConverter, the extension provider only by the extension converter,
        /// and the internationalization configuration supplies the time zone and is also handed to
        /// TypeMapping.
        /// </summary>
        internal static void CreateMaps(
            IEp2ModelLogger logger,
            MapperConfigurationExpression mapperCfg,
            IEp2ModelExtensionProvider ep2ModelExtensionProvider,
            IInternationalizationConfiguration internationalizationConfiguration)
        {
            // One instance of each converter is created and shared by all mappings that take it.
            // The date converter goes to TypeMapping and to the date-only container maps, and the
            // date-time converter goes to the maps with timestamps.
            var dateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
            var dateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            // TypeMapping receives the whole internationalization configuration as well as the
            // date converter.
            TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, dateConverter);

            // The whole unversioned AuthorisationResponse maps to a single short through a
            // converter that is given the logger.
            mapperCfg.CreateMap<AuthorisationResponse, short>().ConvertUsing(new AuthorisationResultConverter(logger));
            // The nullable enum maps to a nullable short, and the next line registers the reverse,
            // so the value can be mapped in both directions and null is a valid input on either
            // side.
            mapperCfg.CreateMap<ItemAuthorisationResult?, short?>().ConvertUsing(new ItemAuthorisationResultConverter());
            mapperCfg.CreateMap<short?, ItemAuthorisationResult?>().ConvertUsing(new NullableShortToEnumConverter<ItemAuthorisationResult>());

            // One converter instance backs both directions of the extension dictionary map
            // registered below, converting between Ep2Extension values and Ep2ExtensionElement
            // values keyed by string.
            var extensionConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);
            mapperCfg.CreateMap<IDictionary<string, Raldatec.EP2.Model.Extensions.Ep2Extension>, IDictionary<string, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement>>().ConvertUsing(extensionConverter);
            mapperCfg.CreateMap<IDictionary<string, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement>, IDictionary<string, Raldatec.EP2.Model.Extensions.Ep2Extension>>().ConvertUsing(extensionConverter);

            // Registers the map for encrypted data elements; the error notification message map
            // follows.
            EncryptedDataElementMapping.CreateMap(mapperCfg);

            ErrorNotificationMessageMapping.CreateMap(mapperCfg);

            // COI, SIINIT and SICONFIG contain mapping classes with the same names, so each call
            // is qualified by its namespace to pick the right class.
            Messages.COI.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            Messages.COI.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);

            // SIINIT maps cover config data, activation, removal and session start and end
            // messages.
            Messages.SIINIT.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.SessionEndMessageMapping.CreateMap(mapperCfg);
            Messages.SIINIT.SessionStartMessageMapping.CreateMap(mapperCfg);

            // SICONFIG repeats the SIINIT set and adds config data request and response and
            // reset-terminal messages.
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

            // FE authorisation and reversal maps. The request and the reversal notification
            // receive the date-time converter, while the response and the reversal acknowledgement
            // take none.
            AuthorisationRequestMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            ReversalAckMessageMapping.CreateMap(mapperCfg);
            ReversalNotificationMessageMapping.CreateMap(mapperCfg, dateTimeConverter);

            // Data submission file and its acknowledgement.
            DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            DataSubmissionFileMapping.CreateMap(mapperCfg);

            // Reconciliation advice file request and response; the header map registered later
            // uses the date-time converter.
            ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // Container maps follow. Only the maps for acquirer init server data and its status
            // and for admin data and its status receive the date converter. Batch data, original
            // reservation EMV data and reconciliation advice file header maps receive the
            // date-time converter.
            AcquirerConfigDataMapping.CreateMap(mapperCfg);
            AcquirerContactAddrMapping.CreateMap(mapperCfg);
            AcquirerInitServerDataMapping.CreateMap(mapperCfg, dateConverter);
            AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, dateConverter);
            AdditionalInfoMapping.CreateMap(mapperCfg);
            AdminDataMapping.CreateMap(mapperCfg, dateConverter);
            AdminDataStatusMapping.CreateMap(mapperCfg, dateConverter);
            AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
            BatchDataFinancialMapping.CreateMap(mapperCfg, dateTimeConverter);
            BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, dateTimeConverter);
            BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, dateTimeConverter);
            CardProfileTableDataMapping.CreateMap(mapperCfg);
            CashbackAmountRangeMapping.CreateMap(mapperCfg);
            CertificationAuthDataMapping.CreateMap(mapperCfg);
            CommunicationAddressMapping.CreateMap(mapperCfg);
            ContactlessConfigurationOptionsMapping.CreateMap(mapperCfg);
            ContactlessPanRetrievalDataMapping.CreateMap(mapperCfg);
            ContactlessTerminalCapabilitiesPerKernelMapping.CreateMap(mapperCfg);
            CurrencyDataMapping.CreateMap(mapperCfg);
            DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
            InfoItemMapping.CreateMap(mapperCfg);
            ItemMapping.CreateMap(mapperCfg);
            MagStripeRangeMapping.CreateMap(mapperCfg);
            MerchantContactAddressMapping.CreateMap(mapperCfg);
            MerchantNameAndLocationMapping.CreateMap(mapperCfg);
            OriginalDataElementsMapping.CreateMap(mapperCfg);
            OriginalReservationEmvDataMapping.CreateMap(mapperCfg, dateTimeConverter);
            RemoveConfigDataMapping.CreateMap(mapperCfg);
            ProductRecordsMapping.CreateMap(mapperCfg);
            ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, dateTimeConverter);
            RestrictionsPerAidMapping.CreateMap(mapperCfg);
            TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);
            TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);
            TerminalConfigDataStatusMapping.CreateMap(mapperCfg);
            TerminalContactlessApplicationConfigDataMapping.CreateMap(mapperCfg);
            TerminalContactlessLimitMapping.CreateMap(mapperCfg);
            TerminalFloorLimitMapping.CreateMap(mapperCfg);
            TerminalConfigDataMapping.CreateMap(mapperCfg);
            ThresholdRandomSelectionMapping.CreateMap(mapperCfg);
            TransactionRangeMapping.CreateMap(mapperCfg);
            WalletMapping.CreateMap(mapperCfg);
        }
    }
}
