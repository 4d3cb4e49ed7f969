/*
 * Builds the AutoMapper setup for the 0630 data dictionary version by registering type maps and
 * converters on one shared MapperConfigurationExpression. CreateMaps first builds two
 * time-zone-aware converters from the internationalisation settings. It then registers the base
 * type maps, the scalar and extension converters, the message maps and finally the data-element
 * maps. The date and date-time converter instances are shared by every map that receives them, so
 * all of those convert in the same configured time zone. The maps only take effect once a mapper
 * configuration is built from mapperCfg.
 */
using System;
using System.Collections.Generic;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping.Converter;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using DataElementsUnversioned = Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Ep2ExtensionElement = Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0630.Mapping
{
    /// <summary>
    /// Registration of type converters and mapping
    /// </summary>
    public class MappingConfigurator
    {
        /// <summary>
        /// Version tag handed to Ep2ExtensionsConverter, and the only place this class names its
        /// dictionary version as a value.
        /// </summary>
        private const string ep2Version = "0630";

        /// <summary>
        /// Adds the 0630 maps to mapperCfg in a single pass. The logger is used only by the
        /// authorisation result converter, and the extension provider only by the extensions
        /// converter. internationalizationConfiguration supplies the time zone for both date
        /// converters, the base type maps and the two compressed-numeric converters.
        /// </summary>
        internal static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
        {
            // One date converter and one date-time converter are created here and reused by every
            // later call that takes them, so the time zone chosen here governs all of those maps
            // together.
            var dateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
            var dateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            // Base type maps are registered first and receive the same date converter instance as
            // the data-element maps further down.
            TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, dateConverter);
            
            // Converts a whole unversioned authorisation response into a single short through a
            // custom converter, and this is the only converter here that is given the logger.
            mapperCfg.CreateMap<AuthorisationResponse, short>().ConvertUsing(new AuthorisationResultConverter(logger));
            // Item authorisation results map both ways as nullable values: a dedicated converter
            // handles enum to short, and the generic nullable-short-to-enum converter handles the
            // way back.
            mapperCfg.CreateMap<DataElementsUnversioned.ItemAuthorisationResult?, short?>().ConvertUsing(new ItemAuthorisationResultConverter());
            mapperCfg.CreateMap<short?, DataElementsUnversioned.ItemAuthorisationResult?>().ConvertUsing(new NullableShortToEnumConverter<DataElementsUnversioned.ItemAuthorisationResult>());            
            // Expiration dates and plain strings both target the same encrypted string element
            // type, each through its own converter instance built from the internationalisation
            // settings.
            mapperCfg.CreateMap<ExpirationDate, Ep2EncryptedDataElement<string>>().ConvertUsing(new CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));
            mapperCfg.CreateMap<string, Ep2EncryptedDataElement<string>>().ConvertUsing(new CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));            
            // One converter instance serves both directions of the extension dictionary map, so it
            // has to implement the type converter for each pair; it is bound to the extension
            // provider and the 0630 tag.
            var ep2ExtensionsConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);
            mapperCfg.CreateMap<IDictionary<string, Extensions.Ep2Extension>, IDictionary<string, Versioned.Common.Ep2ExtensionElement>>().ConvertUsing(ep2ExtensionsConverter);
            mapperCfg.CreateMap<IDictionary<string, Ep2ExtensionElement>, IDictionary<string, Extensions.Ep2Extension>>().ConvertUsing(ep2ExtensionsConverter);            
            // Message maps follow, grouped by message namespace; SIINIT and SICONFIG both contain
            // classes with the same names, so every call in those groups is qualified with its
            // namespace to pick the right one.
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
            // Calls that pass dateTimeConverter share the converter built above; the neighbouring
            // message maps receive only mapperCfg.
            Messages.FE.AuthorisationRequestMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            Messages.FE.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            ReversalAckMessageMapping.CreateMap(mapperCfg);
            ReversalNotificationMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
            Messages.MISUBM.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            DataSubmissionFileMapping.CreateMap(mapperCfg);
            ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // Data-element maps come next. AcquirerInitServerData, AdminData and their status maps
            // take the date-only converter, while the three batch data maps, the original
            // reservation EMV data and the reconciliation advice file header take the date-time
            // converter.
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
            ContactlessConfigurationOptionsPureMapping.CreateMap(mapperCfg);
            ContactlessPanRetrievalDataMapping.CreateMap(mapperCfg);
            ContactlessTerminalCapabilitiesPerKernelMapping.CreateMap(mapperCfg);
            CurrencyDataMapping.CreateMap(mapperCfg);
            DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
            InfoItemMapping.CreateMap(mapperCfg);
            ItemMapping.CreateMap(mapperCfg);
            MagStripeRangeMapping.CreateMap(mapperCfg);
            MagneticStripeLanguageMapping.CreateMap(mapperCfg);
            MerchantContactAddressMapping.CreateMap(mapperCfg);
            MerchantNameAndLocationMapping.CreateMap(mapperCfg);
            OriginalDataElementsMapping.CreateMap(mapperCfg);
            OriginalReservationEmvDataMapping.CreateMap(mapperCfg, dateTimeConverter);
            PetrolPosdDataMapping.CreateMap(mapperCfg);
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
