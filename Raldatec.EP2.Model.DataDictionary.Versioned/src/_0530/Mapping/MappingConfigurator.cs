/*
 * Registers the AutoMapper maps for one version of the EP2 data dictionary on a single
 * MapperConfigurationExpression supplied by the caller. CreateMaps first builds shared converters
 * from the caller's time zone and extension provider. It then hands the same configuration object
 * to the per-message and per-container mapping classes, together with whichever converter or
 * logger each one takes. The date and date-time converters are created once and reused by every
 * mapping that receives them. The method only adds map definitions; no mapping runs here.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0530.Mapping
{
    /// <summary>
    /// Class for EP2 ModelRepository 5.3.0 specific mapping.  
    /// </summary>
    public static class MappingConfigurator
    {
        /// <summary>
        /// Version key passed only to Ep2ExtensionsConverter below; no other registration here gets
        /// a version argument, so this constant is the single value that ties the extension mapping
        /// to this dictionary version.
        /// </summary>
        private const string ep2Version = "0530";

        /// <summary>
        /// Creates mapping
        /// </summary>
        /// <param name="logger">logging</param>
        /// <param name="mapperCfg">Mapper instance</param>
        /// <param name="ep2ModelExtensionProvider">provider of <see cref="Ep2Extension"/> extensions with accessor</param>
        public static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // Both converters take the same TimeZone, so every date-only and date-time field
            // mapped through them uses one zone; changing the zone in
            // internationalizationConfiguration affects every map that receives either instance.
            Ep2DateConverter dateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
            Ep2DateTimeConverter dateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            // Shared type-level maps are registered first, receiving the internationalization
            // settings and the date converter, ahead of the message and container maps below.
            TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, dateConverter);

            // Maps the unversioned AuthorisationResponse to a bare short through
            // AuthorisationResultConverter, which is given the logger.
            mapperCfg.CreateMap<AuthorisationResponse, short>().ConvertUsing(new AuthorisationResultConverter(logger));

            // One converter instance serves both directions registered below, so it implements the
            // type converter interface for each dictionary pair and carries the extension provider
            // and version key into both.
            Ep2ExtensionsConverter ep2ExtensionConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);

            // Extension dictionaries keyed by string are converted as whole dictionaries: model
            // Ep2Extension values to versioned Ep2ExtensionElement values here, and back again on
            // the next line.
            mapperCfg.CreateMap<IDictionary<string, Ep2Extension>, IDictionary<string, Common.Ep2ExtensionElement>>().ConvertUsing(ep2ExtensionConverter);
            mapperCfg.CreateMap<IDictionary<string, Common.Ep2ExtensionElement>, IDictionary<string, Ep2Extension>>().ConvertUsing(ep2ExtensionConverter);

            // From here on, each mapping class adds its own maps to mapperCfg, grouped by message
            // namespace (error, COI, SIINIT, SICONFIG, FE, MISUBM, MIREC) and then by container
            // type.
            EncryptedDataElementMapping.CreateMap(mapperCfg);

            Messages.ErrorNotificationMessageMapping.CreateMap(mapperCfg);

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

            // Among the FE maps, only the authorisation request and the reversal notification get
            // the date-time converter; the response and ack maps are registered without one.
            Messages.FE.AuthorisationRequestMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            Messages.FE.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);    
            
            Messages.FE.ReversalAckMessageMapping.CreateMap(mapperCfg);
            Messages.FE.ReversalNotificationMessageMapping.CreateMap(mapperCfg, dateTimeConverter);

            Messages.MISUBM.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            Messages.MISUBM.DataSubmissionFileMapping.CreateMap(mapperCfg);

            Messages.MIREC.ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            Messages.MIREC.ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // Container maps take the date converter, the date-time converter or the logger,
            // depending on their content; those called with only mapperCfg get nothing shared from
            // this method.
            Container.AcquirerConfigDataMapping.CreateMap(mapperCfg);
            Container.AcquirerContactAddrMapping.CreateMap(mapperCfg);
            Container.AcquirerInitServerDataMapping.CreateMap(mapperCfg, dateConverter);
            Container.AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, dateConverter);
            Container.AdminDataMapping.CreateMap(mapperCfg, dateConverter);
            Container.AdminDataStatusMapping.CreateMap(mapperCfg, dateConverter);
            Container.AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
            Container.BatchDataFinancialMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.CardProfileTableDataMapping.CreateMap(mapperCfg);
            Container.CashbackAmountRangeMapping.CreateMap(mapperCfg);
            Container.CertificationAuthDataMapping.CreateMap(mapperCfg);
            Container.CommunicationAddressMapping.CreateMap(mapperCfg);
            Container.ContactlessTerminalCapabilitiesPerKernelMapping.CreateMap(mapperCfg);
            Container.CurrencyDataMapping.CreateMap(mapperCfg);
            Container.DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
            Container.MagStripeRangeMapping.CreateMap(mapperCfg);
            Container.MerchantContactAddressMapping.CreateMap(mapperCfg);
            Container.MerchantNameAndLocationMapping.CreateMap(mapperCfg);
            Container.OriginalDataElementsMapping.CreateMap(mapperCfg);
            Container.OriginalReservationEmvDataMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.RemoveConfigDataMapping.CreateMap(mapperCfg);
            Container.ProductRecordsMapping.CreateMap(mapperCfg);
            Container.ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, dateTimeConverter);
            Container.TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);
            Container.TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);
            Container.TerminalConfigDataStatusMapping.CreateMap(mapperCfg);
            Container.TerminalContactlessApplicationConfigDataMapping.CreateMap(mapperCfg);
            // The only container mapping that is handed the logger instead of a converter.
            Container.TerminalContactlessLimitMapping.CreateMap(mapperCfg, logger);
            Container.TerminalFloorLimitMapping.CreateMap(mapperCfg);
            Container.TerminalConfigDataMapping.CreateMap(mapperCfg);
            Container.ThresholdRandomSelectionMapping.CreateMap(mapperCfg);
            Container.TransactionRangeMapping.CreateMap(mapperCfg);
        }
    }
}
