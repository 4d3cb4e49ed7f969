/*
 * Registers the AutoMapper maps that convert between version 0510 EP2 messages and data elements
 * and their unversioned model types, all on one MapperConfigurationExpression. CreateMaps first
 * builds the shared pieces: a date converter and a date-time converter bound to the configured
 * time zone, the common type maps, an authorisation result converter and a two-way extension
 * converter. It then calls each message group's and each data element's CreateMap in turn, passing
 * a converter or the logger only to the maps that take one. Nothing is converted here; the
 * registrations take effect once a mapper configuration is built from mapperCfg.
 */
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Container;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using AutoMapper.Configuration;
using COI = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.COI;
using SIINIT = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SIINIT;
using SICONFIG = Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping.Messages.MIREC;
using Raldatec.EP2.Model.ModelRepository.Contract;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Mapping
{
    public static class MappingConfigurator
    {
        /// <summary>
        /// Version tag given to the extension converter so extension elements are handled for the
        /// 0510 dictionary.
        /// </summary>
        private const string ep2Version = "0510";

        /// <summary>
        /// Must run on the expression before a configuration is built from it;
        /// internationalizationConfiguration is read straight away for its TimeZone, so a null
        /// there fails at the first line.
        /// </summary>
        public static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg,
            IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // One instance of each converter is shared by every map below that takes one, and both
            // use the same time zone, so date-only and date-time fields are converted against the
            // same zone.
            var ep2DateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
            var ep2DateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            //EP2.Common types - converters and such
            TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, ep2DateConverter);

            // Whenever a short destination is mapped from an unversioned authorisation response,
            // the whole response is reduced to that number by this converter, which gets the
            // logger.
            mapperCfg.CreateMap<EP2.Model.DataDictionary.Unversioned.Messages.FE.AuthorisationResponse, short>()
                .ConvertUsing(new AuthorisationResultConverter(logger));
            // The same converter instance is registered for both directions below, so it must
            // implement both type-converter interfaces, and it shares one extension provider and
            // version tag for reading and writing.
            var ep2ExtensionConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);
            mapperCfg.CreateMap<IDictionary<string, Ep2Extension>, IDictionary<string, DataDictionary.Versioned.Common.Ep2ExtensionElement>>()
                .ConvertUsing(ep2ExtensionConverter);
            mapperCfg.CreateMap<IDictionary<string, DataDictionary.Versioned.Common.Ep2ExtensionElement>, IDictionary<string, Ep2Extension>>()
                .ConvertUsing(ep2ExtensionConverter);
            // This map comes from the shared Versioned.Mapping namespace rather than the 0510 one,
            // unlike the message and data element maps that follow.
            Versioned.Mapping.EncryptedDataElementMapping.CreateMap(mapperCfg);

            ErrorNotificationMessageMapping.CreateMap(mapperCfg);

            //COMMON
            COI.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            COI.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            COI.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            COI.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            COI.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);

            //CONN INIT
            SIINIT.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            SIINIT.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            // These two fully qualified names point into the same namespace as the SIINIT alias;
            // they register the SIINIT variants, not the COI or SICONFIG classes of the same name.
            DataDictionary.Versioned._0510.Mapping.Messages.SIINIT.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            DataDictionary.Versioned._0510.Mapping.Messages.SIINIT.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            SIINIT.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            SIINIT.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);

            SIINIT.SessionEndMessageMapping.CreateMap(mapperCfg);
            SIINIT.SessionStartMessageMapping.CreateMap(mapperCfg);

            //CONN CONFIG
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

            //FE
            AuthorisationRequestMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            ReversalAckMessageMapping.CreateMap(mapperCfg);
            ReversalNotificationMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);

            //MISUBM
            DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            DataSubmissionFileMapping.CreateMap(mapperCfg);

            //MIREC
            ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // Data element maps shared by the message maps above; those with date-only fields get
            // ep2DateConverter, and those with timestamps get ep2DateTimeConverter.
            AcquirerConfigDataMapping.CreateMap(mapperCfg);
            AcquirerContactAddrMapping.CreateMap(mapperCfg);
            AcquirerInitServerDataMapping.CreateMap(mapperCfg, ep2DateConverter);
            AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
            AdminDataMapping.CreateMap(mapperCfg, ep2DateConverter);
            AdminDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
            AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
            BatchDataFinancialMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            CardProfileTableDataMapping.CreateMap(mapperCfg);
            CertificationAuthDataMapping.CreateMap(mapperCfg);
            CommunicationAddressMapping.CreateMap(mapperCfg);
            ContactlessChipInitDataMapping.CreateMap(mapperCfg);
            ContactlessMagstripeInitDataMapping.CreateMap(mapperCfg);
            CurrencyDataMapping.CreateMap(mapperCfg);
            DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
            MagStripeRangeMapping.CreateMap(mapperCfg);
            MerchantContactAddressMapping.CreateMap(mapperCfg);
            MerchantNameAndLocationMapping.CreateMap(mapperCfg);
            OriginalDataElementsMapping.CreateMap(mapperCfg);
            RemoveConfigDataMapping.CreateMap(mapperCfg);
            ProductRecordsMapping.CreateMap(mapperCfg);
            ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
            TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);
            TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);
            TerminalConfigDataStatusMapping.CreateMap(mapperCfg);
            TerminalContactlessApplicationConfigDataMapping.CreateMap(mapperCfg);
            // The only data element map that receives the logger.
            TerminalContactlessLimitMapping.CreateMap(mapperCfg, logger);
            TerminalFloorLimitMapping.CreateMap(mapperCfg);
            TerminalConfigDataMapping.CreateMap(mapperCfg);
            ThresholdRandomSelectionMapping.CreateMap(mapperCfg);
            TransactionRangeMapping.CreateMap(mapperCfg);
        }
    }
}
