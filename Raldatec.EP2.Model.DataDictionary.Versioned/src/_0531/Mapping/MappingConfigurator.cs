/*
 * Builds the AutoMapper configuration that translates between the unversioned EP2 data model and
 * its "0531" versioned form, by registering every type, message and container map on one shared
 * MapperConfigurationExpression. Two date converters are created once from the configured time
 * zone and handed to the shared type maps and to each message or container map that maps date
 * fields, so all of them convert dates the same way. Converters for authorisation results and for
 * extension dictionaries are registered directly here. The logger and extension provider reach
 * only the maps that take them as arguments.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Extensions;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping
{
    /// <summary>
    /// Static entry point with no state of its own; everything it builds is written into the
    /// caller's configuration expression.
    /// </summary>
    public static class MappingConfigurator
    {
        /// <summary>
        /// Version key given to the extensions converter, so it resolves extensions in the context
        /// of this data dictionary version rather than another one.
        /// </summary>
        private const string ep2Version = "0531";

        /// <summary>
        /// Registers all 0531 maps on mapperCfg in a single pass; internationalizationConfiguration
        /// is dereferenced at once, so passing null fails before any map is registered.
        /// </summary>
        public static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // Date-only and date-time conversions share the configured time zone; both converter
            // instances are reused by every map below that receives them, rather than one per map.
            var ep2DateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
            var ep2DateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            // Shared type-level maps are registered with the date-only converter first, and the
            // element-level maps below build on them.
            TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, ep2DateConverter);

            // converter
            mapperCfg.CreateMap<Unversioned.Messages.FE.AuthorisationResponse, short>().ConvertUsing(new AuthorisationResultConverter(logger));

            // Ep2Extensions<->Ep2ExtensionElement converter
            var ep2ExtensionsConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);
            // One converter instance serves both directions of the extension dictionary mapping,
            // which compiles only because it implements the type-converter contract for each pair
            // of dictionary types.
            mapperCfg.CreateMap<IDictionary<string, Ep2Extension>, IDictionary<string, Ep2ExtensionElement>>().ConvertUsing(ep2ExtensionsConverter);
            // Reverse direction, back to the Ep2Extension dictionary form, using the same instance
            // and therefore the same version key and extension provider.
            mapperCfg.CreateMap<IDictionary<string, Ep2ExtensionElement>, IDictionary<string, Ep2Extension>>().ConvertUsing(ep2ExtensionsConverter);

            // encrypted data element 
            EncryptedDataElementMapping.CreateMap(mapperCfg);

            // messages
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.ErrorNotificationMessageMapping.CreateMap(mapperCfg);
            // Names are fully qualified because several mapping classes, such as
            // ConfigDataAckMessageMapping, exist with the same name in the COI, SIINIT and
            // SICONFIG namespaces, and a using directive would make them ambiguous.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.COI.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);
            // SIINIT maps share class names with the SICONFIG group below but are distinct types
            // in their own namespace, so each must be registered separately.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT.SessionEndMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SIINIT.SessionStartMessageMapping.CreateMap(mapperCfg);
            // SICONFIG group, which also has terminal reset maps that the SIINIT group lacks.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.ResetTerminalAckMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.ResetTerminalNotificationMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.SessionEndMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.SICONFIG.SessionStartMessageMapping.CreateMap(mapperCfg);
            // Among the message maps, only the authorisation request and the reversal notification
            // receive the date-time converter, since these are the message maps here that take
            // one.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.FE.AuthorisationRequestMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.FE.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.FE.ReversalAckMessageMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.FE.ReversalNotificationMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            // Data submission file maps for MISUBM, registered without converters.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.MISUBM.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.MISUBM.DataSubmissionFileMapping.CreateMap(mapperCfg);
            // Reconciliation advice file request and response maps for MIREC.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.MIREC.ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Messages.MIREC.ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // container
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.AcquirerConfigDataMapping.CreateMap(mapperCfg);
            // Container maps start here; each is called with only the converter or logger its own
            // signature asks for.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.AcquirerContactAddrMapping.CreateMap(mapperCfg);
            // The acquirer init server data, admin data and their status containers get the
            // date-only converter, so their date fields are converted without a time-of-day part.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.AcquirerInitServerDataMapping.CreateMap(mapperCfg, ep2DateConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.AdminDataMapping.CreateMap(mapperCfg, ep2DateConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.AdminDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
            // Batch data containers, the original reservation EMV data and the reconciliation
            // advice file header take the date-time converter instead.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.BatchDataFinancialMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.CardProfileTableDataMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.CashbackAmountRangeMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.CertificationAuthDataMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.CommunicationAddressMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.ContactlessConfigurationOptionsMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.ContactlessTerminalCapabilitiesPerKernelMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.CurrencyDataMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.MagStripeRangeMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.MerchantContactAddressMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.MerchantNameAndLocationMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.OriginalDataElementsMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.OriginalReservationEmvDataMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.RemoveConfigDataMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.ProductRecordsMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.TerminalConfigDataStatusMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.TerminalContactlessApplicationConfigDataMapping.CreateMap(mapperCfg);
            // The contactless limit map is the only container map that receives the logger.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.TerminalContactlessLimitMapping.CreateMap(mapperCfg, logger);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.TerminalFloorLimitMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.TerminalConfigDataMapping.CreateMap(mapperCfg);
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.ThresholdRandomSelectionMapping.CreateMap(mapperCfg);
            // Last registration; once this returns, the caller owns the finished configuration
            // expression and builds the mapper from it.
            Raldatec.EP2.Model.DataDictionary.Versioned._0531.Mapping.Container.TransactionRangeMapping.CreateMap(mapperCfg);
        }
    }
}
