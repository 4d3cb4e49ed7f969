/*
 * Registers every AutoMapper map that converts between the unversioned data dictionary model and
 * its "0610" versioned form on the caller's MapperConfigurationExpression. It only adds
 * registrations; the maps take effect once the caller builds a mapper configuration from
 * mapperCfg. A single date converter and a single date-time converter are built from the
 * configured time zone and shared by every mapping class that needs them. Shared type mappings and
 * custom type converters are registered first, then error, configuration, front-end, submission
 * and reconciliation message maps, and finally container maps. Most message and container classes
 * receive only mapperCfg, plus a converter or logger where their fields need one.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0610.Mapping
{
    public static class MappingConfigurator
    {
        /// <summary>
        /// Passed to Ep2ExtensionsConverter together with the extension provider.
        /// </summary>
        private const string ep2Version = "0610";

        /// <summary>
        /// All four arguments are dereferenced or passed on without null checks, so each must be
        /// supplied; internationalizationConfiguration.TimeZone is read immediately.
        /// </summary>
        public static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // Each instance is shared by every mapping that receives it, so all date and date-time
            // fields of this version use the same time zone.
            var ep2DateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
            var ep2DateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            // TypeMappings
            Versioned.Mapping.TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, ep2DateConverter);

            // AuthorisationResult is reduced to a short code by a converter that can write to the
            // logger.
            mapperCfg.CreateMap<AuthorisationResponse, short>()
                .ConvertUsing(new AuthorisationResultConverter(logger));

            // Item authorisation results are mapped in both directions: enum to short here, and
            // short back to enum below through the generic nullable short-to-enum converter.
            mapperCfg.CreateMap<ItemAuthorisationResult?, short?>()
                .ConvertUsing(new ItemAuthorisationResultConverter());

            mapperCfg.CreateMap<short?, ItemAuthorisationResult?>()
                .ConvertUsing(new NullableShortToEnumConverter<ItemAuthorisationResult>());

            // One converter instance is registered for both directions, so it must implement the
            // type converter interface for each dictionary pair.
            var ep2ExtensionsConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);
            mapperCfg.CreateMap<IDictionary<string, Ep2Extension>, IDictionary<string, Versioned.Common.Ep2ExtensionElement>>()
                .ConvertUsing(ep2ExtensionsConverter);
            mapperCfg.CreateMap<IDictionary<string, Versioned.Common.Ep2ExtensionElement>, IDictionary<string, Ep2Extension>>()
                .ConvertUsing(ep2ExtensionsConverter);


            // Container TypeMappings
            Versioned.Mapping.EncryptedDataElementMapping.CreateMap(mapperCfg);

            // Messages TypeMappings
            Messages.ErrorNotificationMessageMapping.CreateMap(mapperCfg);

            // The Messages.COI, Messages.SIINIT and Messages.SICONFIG qualifiers pick between
            // mapping classes that share a name, for example ConfigDataAckMessageMapping; removing
            // them changes which class is called.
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

            // The SICONFIG group adds reset-terminal and config-request/response maps that the
            // SIINIT group does not have.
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

            // Only the authorisation request and reversal notification maps take the date-time
            // converter; the response and reversal acknowledgement maps get mapperCfg alone.
            Messages.FE.AuthorisationRequestMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            Messages.FE.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            Messages.FE.ReversalAckMessageMapping.CreateMap(mapperCfg);
            Messages.FE.ReversalNotificationMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);            

            // The file-based submission and reconciliation maps get no converter.
            Messages.MISUBM.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            Messages.MISUBM.DataSubmissionFileMapping.CreateMap(mapperCfg);

            Messages.MIREC.ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            Messages.MIREC.ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // Container Mapping
            AcquirerConfigDataMapping.CreateMap(mapperCfg);
            // Container maps are called in alphabetical order except RemoveConfigDataMapping and
            // TerminalConfigDataMapping.
            AcquirerContactAddrMapping.CreateMap(mapperCfg);
            // Containers whose fields are date-only get ep2DateConverter; the batch, reservation
            // and reconciliation header containers below get ep2DateTimeConverter.
            AcquirerInitServerDataMapping.CreateMap(mapperCfg, ep2DateConverter);
            AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
            AdditionalInfoMapping.CreateMap(mapperCfg);
            AdminDataMapping.CreateMap(mapperCfg, ep2DateConverter);
            AdminDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
            AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
            BatchDataFinancialMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            CardProfileTableDataMapping.CreateMap(mapperCfg);
            CashbackAmountRangeMapping.CreateMap(mapperCfg);
            CertificationAuthDataMapping.CreateMap(mapperCfg);
            CommunicationAddressMapping.CreateMap(mapperCfg);
            ContactlessConfigurationOptionsMapping.CreateMap(mapperCfg);
            ContactlessTerminalCapabilitiesPerKernelMapping.CreateMap(mapperCfg);
            CurrencyDataMapping.CreateMap(mapperCfg);
            DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
            InfoItemMapping.CreateMap(mapperCfg);
            ItemMapping.CreateMap(mapperCfg);
            MagStripeRangeMapping.CreateMap(mapperCfg);
            MerchantContactAddressMapping.CreateMap(mapperCfg);
            MerchantNameAndLocationMapping.CreateMap(mapperCfg);
            OriginalDataElementsMapping.CreateMap(mapperCfg);
            OriginalReservationEmvDataMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            RemoveConfigDataMapping.CreateMap(mapperCfg);
            ProductRecordsMapping.CreateMap(mapperCfg);
            ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            RestrictionsPerAidMapping.CreateMap(mapperCfg);
            TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);
            TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);
            TerminalConfigDataStatusMapping.CreateMap(mapperCfg);
            TerminalContactlessApplicationConfigDataMapping.CreateMap(mapperCfg);
            // This is the only container map that receives the logger.
            TerminalContactlessLimitMapping.CreateMap(mapperCfg, logger);
            TerminalFloorLimitMapping.CreateMap(mapperCfg);
            TerminalConfigDataMapping.CreateMap(mapperCfg);
            ThresholdRandomSelectionMapping.CreateMap(mapperCfg);
            TransactionRangeMapping.CreateMap(mapperCfg);
            WalletMapping.CreateMap(mapperCfg);
        }
    }
}
