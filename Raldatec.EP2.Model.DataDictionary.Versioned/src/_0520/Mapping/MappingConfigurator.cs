/*
 * Registers the AutoMapper maps that translate between the versioned 0520 message and container
 * types and the unversioned model, all on one configuration expression. CreateMaps first builds
 * the shared converters from the time zone, the extension provider and the logger. It then hands
 * the expression, plus whichever converter each needs, to the per-type mapping classes, grouped by
 * message family and then by container type. No object is mapped here: the maps only take effect
 * once a mapper configuration is built from the expression after this method returns.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using AutoMapper;
using AutoMapper.Configuration;
using System.Collections.Generic;
using MessagesMapping = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages;
using MappingConverter = Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using ModelContainerMapping = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container;
using ModelMessagesCOIMapping = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.COI;
using ModelMessagesFEMapping = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.FE;
using ModelMessagesMIRECMapping = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.MIREC;
using ModelMessagesMISUBMMapping = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.MISUBM;
using ModelMessagesSICONFIGMapping = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SICONFIG;
using ModelMessagesSIINITMapping = Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Messages.SIINIT;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping
{
    using System;
    using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

    /// <summary>
    /// Holds no state besides the version constant; the converters made in CreateMaps live on only
    /// inside the maps they are registered with.
    /// </summary>
    public static class MappingConfigurator
    {
        /// <summary>
        /// Version key passed to Ep2ExtensionsConverter alongside the extension provider, tying
        /// extension conversion to this 0520 mapping set.
        /// </summary>
        private const string ep2Version = "0520";

        /// <summary>
        /// internationalizationConfiguration is read at once for its TimeZone, so a null value
        /// throws before any map is registered. The logger and extension provider are only stored
        /// in converters and mapping classes here.
        /// </summary>
        public static void CreateMaps(IEp2ModelLogger logger,
                                      MapperConfigurationExpression mapperCfg,
                                      Extensions.IEp2ModelExtensionProvider ep2ModelExtensionProvider,
                                      ModelRepository.Contract.IInternationalizationConfiguration internationalizationConfiguration)
        {
            // One date converter and one date-time converter are built from the same configured
            // time zone and shared by every mapping that receives them below, so all 0520 dates
            // and timestamps passing through those maps use one zone.
            MappingConverter.Ep2DateConverter ep2DateConverter = new MappingConverter.Ep2DateConverter(internationalizationConfiguration.TimeZone);
            MappingConverter.Ep2DateTimeConverter ep2DateTimeConverter = new MappingConverter.Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

            // The basic type maps get the internationalization settings and the same date-only
            // converter instance that the container maps receive further down.
            TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, ep2DateConverter);

            // An unversioned AuthorisationResponse is reduced to a plain short by a custom
            // converter. That converter is one of two places here that receive the logger; the
            // other is TerminalContactlessLimitMapping.
            mapperCfg.CreateMap<AuthorisationResponse, short>()
                .ConvertUsing(new AuthorisationResultConverter(logger));

            // A single instance serves both directions registered below, so this converter type
            // handles dictionaries of extension objects to extension elements and back with one
            // provider and version.
            MappingConverter.Ep2ExtensionsConverter ep2ExtensionsConverter = new MappingConverter.Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);

            // Outbound direction: string-keyed Ep2Extension objects become string-keyed
            // Ep2ExtensionElement entries.
            mapperCfg.CreateMap<global::System.Collections.Generic.IDictionary<string, Extensions.Ep2Extension>, global::System.Collections.Generic.IDictionary<string, Common.Ep2ExtensionElement>>()
                .ConvertUsing(ep2ExtensionsConverter);
            // Inbound direction, using the same converter instance so both directions stay on the
            // same provider and version key.
            mapperCfg.CreateMap<global::System.Collections.Generic.IDictionary<string, Common.Ep2ExtensionElement>, global::System.Collections.Generic.IDictionary<string, Extensions.Ep2Extension>>()
                .ConvertUsing(ep2ExtensionsConverter);
            // Encrypted data elements need no extra dependency, only the configuration expression.
            EncryptedDataElementMapping.CreateMap(mapperCfg);

            // Comes from the Messages namespace itself rather than from one of the family
            // sub-namespaces used below.
            MessagesMapping.ErrorNotificationMessageMapping.CreateMap(mapperCfg);

            // COI, SIINIT and SICONFIG each define classes with the same names, such as
            // ConfigDataAckMessageMapping and ConfigDataNotificationMessageMapping. Every call
            // therefore goes through its family alias; dropping the alias would make the name
            // ambiguous or pick the wrong family.
            ModelMessagesCOIMapping.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            ModelMessagesCOIMapping.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            ModelMessagesCOIMapping.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            ModelMessagesCOIMapping.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            ModelMessagesCOIMapping.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);

            // SIINIT covers activate, config data and remove config data acknowledgements and
            // notifications, plus session start and end.
            ModelMessagesSIINITMapping.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSIINITMapping.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSIINITMapping.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSIINITMapping.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSIINITMapping.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSIINITMapping.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSIINITMapping.SessionEndMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSIINITMapping.SessionStartMessageMapping.CreateMap(mapperCfg);

            // SICONFIG repeats the SIINIT set and adds config data request and response maps and
            // the reset terminal acknowledgement and notification maps.
            ModelMessagesSICONFIGMapping.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.ResetTerminalAckMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.ResetTerminalNotificationMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.SessionEndMessageMapping.CreateMap(mapperCfg);
            ModelMessagesSICONFIGMapping.SessionStartMessageMapping.CreateMap(mapperCfg);

            // Among the FE maps, only the authorisation request and the reversal notification
            // receive the date-time converter. It is the same instance later given to the batch
            // data and reconciliation header container maps.
            ModelMessagesFEMapping.AuthorisationRequestMessageMapping.CreateMap(mapperCfg,
                                                                                ep2DateTimeConverter);
            ModelMessagesFEMapping.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
            ModelMessagesFEMapping.ReversalAckMessageMapping.CreateMap(mapperCfg);
            ModelMessagesFEMapping.ReversalNotificationMessageMapping.CreateMap(mapperCfg,
                                                                                ep2DateTimeConverter);

            // MISUBM submission file maps and the MIREC reconciliation advice file maps below take
            // only the expression.
            ModelMessagesMISUBMMapping.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
            ModelMessagesMISUBMMapping.DataSubmissionFileMapping.CreateMap(mapperCfg);

            ModelMessagesMIRECMapping.ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
            ModelMessagesMIRECMapping.ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

            // Container maps receive the date converter, the date-time converter or the logger
            // only where one is passed explicitly; all the others take just the expression.
            ModelContainerMapping.AcquirerConfigDataMapping.CreateMap(mapperCfg);
            ModelContainerMapping.AcquirerContactAddrMapping.CreateMap(mapperCfg);
            // The init server data and admin data maps, with their status variants, get the
            // date-only converter rather than the date-time one.
            ModelContainerMapping.AcquirerInitServerDataMapping.CreateMap(mapperCfg,
                                                                          ep2DateConverter);
            ModelContainerMapping.AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg,
                                                                                ep2DateConverter);
            ModelContainerMapping.AdminDataMapping.CreateMap(mapperCfg,
                                                             ep2DateConverter);
            ModelContainerMapping.AdminDataStatusMapping.CreateMap(mapperCfg,
                                                                   ep2DateConverter);
            ModelContainerMapping.AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
            // The financial, offline advice and reconciliation detail batch data maps get the
            // date-time converter.
            ModelContainerMapping.BatchDataFinancialMapping.CreateMap(mapperCfg,
                                                                      ep2DateTimeConverter);
            ModelContainerMapping.BatchDataOfflineAdviceMapping.CreateMap(mapperCfg,
                                                                          ep2DateTimeConverter);
            ModelContainerMapping.BatchDataReconciliationDetailMapping.CreateMap(mapperCfg,
                                                                                 ep2DateTimeConverter);
            ModelContainerMapping.CardProfileTableDataMapping.CreateMap(mapperCfg);
            ModelContainerMapping.CertificationAuthDataMapping.CreateMap(mapperCfg);
            ModelContainerMapping.CommunicationAddressMapping.CreateMap(mapperCfg);
            ModelContainerMapping.ContactlessChipInitDataMapping.CreateMap(mapperCfg);
            ModelContainerMapping.ContactlessMagstripeInitDataMapping.CreateMap(mapperCfg);
            ModelContainerMapping.CurrencyDataMapping.CreateMap(mapperCfg);
            ModelContainerMapping.DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
            ModelContainerMapping.MagStripeRangeMapping.CreateMap(mapperCfg);
            ModelContainerMapping.MerchantContactAddressMapping.CreateMap(mapperCfg);
            ModelContainerMapping.MerchantNameAndLocationMapping.CreateMap(mapperCfg);
            ModelContainerMapping.OriginalDataElementsMapping.CreateMap(mapperCfg);
            ModelContainerMapping.RemoveConfigDataMapping.CreateMap(mapperCfg);
            ModelContainerMapping.ProductRecordsMapping.CreateMap(mapperCfg);
            // The reconciliation advice file header also uses the date-time converter, matching
            // the MIREC file maps above.
            ModelContainerMapping.ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg,
                                                                                  ep2DateTimeConverter);
            ModelContainerMapping.TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);
            ModelContainerMapping.TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);
            ModelContainerMapping.TerminalConfigDataStatusMapping.CreateMap(mapperCfg);
            ModelContainerMapping.TerminalContactlessApplicationConfigDataMapping.CreateMap(mapperCfg);
            // This is the only container mapping given the logger.
            ModelContainerMapping.TerminalContactlessLimitMapping.CreateMap(mapperCfg,
                                                                            logger);
            ModelContainerMapping.TerminalFloorLimitMapping.CreateMap(mapperCfg);
            ModelContainerMapping.TerminalConfigDataMapping.CreateMap(mapperCfg);
            ModelContainerMapping.ThresholdRandomSelectionMapping.CreateMap(mapperCfg);
            ModelContainerMapping.TransactionRangeMapping.CreateMap(mapperCfg);
        }
    }
}
