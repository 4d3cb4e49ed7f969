/*
 * Registers every AutoMapper map needed to translate between the 0501 protocol messages and the
 * version-independent model, writing them into the passed configuration expression. Two converters
 * built from the configured time zone are shared by all mappings that carry dates, and one
 * extensions converter serves both directions of the extension dictionaries. Basic type maps come
 * first, then the special converters, then root messages grouped by COI, SIINIT, SICONFIG, FE,
 * MISUBM and MIREC, and last the container elements. Nothing is mapped here; the maps take effect
 * once a mapper is built from the expression.
 */
using System;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping.Container;
using AutoMapper;
using AutoMapper.Configuration;
using System.Collections.Generic;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.Extensions;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0501.Mapping
{

  public static class MappingConfigurator
  {
    /// <summary>
    /// Version tag handed to the extensions converter, so it handles extension elements as
    /// belonging to the 0501 protocol.
    /// </summary>
    private const string ep2Version = "0501";

    /// <summary>
    /// Must run before a mapper is built from mapperCfg. internationalizationConfiguration cannot
    /// be null, since its TimeZone is read at once; logger and ep2ModelExtensionProvider are passed
    /// on to converters that are used when mapping runs.
    /// </summary>
    public static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
    {
      // Built once and shared. The date converter goes to the type maps and to containers with
      // date-only fields, and the date-time converter goes to FE messages, batch data and the
      // reconciliation file header, so every converted value uses the same zone.
      var dateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
      var dateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

      // Shared type maps, given the date converter, are registered ahead of the message-specific
      // maps.
      TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, dateConverter);

      // Special converter usage

      mapperCfg.CreateMap<AuthorisationResponse, Int16>()
        .ConvertUsing(new AuthorisationResultConverter(logger));

      // A single instance serves both dictionary directions below, so inbound and outbound
      // extensions use the same provider and version.
      var ep2ExtensionsConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);

      mapperCfg.CreateMap<IDictionary<string, Ep2Extension>, IDictionary<string, Ep2ExtensionElement>>()
        .ConvertUsing(ep2ExtensionsConverter);
      mapperCfg.CreateMap<IDictionary<string, Ep2ExtensionElement>, IDictionary<string, Ep2Extension>>()
        .ConvertUsing(ep2ExtensionsConverter);

      // Root Messages

      //COI

      EncryptedDataElementMapping.CreateMap(mapperCfg);
      ErrorNotificationMessageMapping.CreateMap(mapperCfg);
      // Several groups define mapping classes with the same names, so these calls carry their
      // group namespace to pick the COI variant. ErrorNotificationMessageMapping above has a
      // unique name and needs no prefix.
      Messages.COI.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
      Messages.COI.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
      Messages.COI.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
      Messages.COI.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
      Messages.COI.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);

      //SIINIT

      Messages.SIINIT.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
      Messages.SIINIT.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
      Messages.SIINIT.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
      Messages.SIINIT.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
      Messages.SIINIT.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
      Messages.SIINIT.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
      Messages.SIINIT.SessionEndMessageMapping.CreateMap(mapperCfg);
      Messages.SIINIT.SessionStartMessageMapping.CreateMap(mapperCfg);

      //SICONFIG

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

      // FE

      AuthorisationRequestMessageMapping.CreateMap(mapperCfg, dateTimeConverter);
      AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
      ReversalAckMessageMapping.CreateMap(mapperCfg);
      // Like the authorisation request, the reversal notification gets the shared date-time
      // converter; the response and ack maps above receive only the configuration.
      ReversalNotificationMessageMapping.CreateMap(mapperCfg, dateTimeConverter);

      // MISUBM

      DataSubmissionFileAckMapping.CreateMap(mapperCfg);
      DataSubmissionFileMapping.CreateMap(mapperCfg);

      // MIREC

      ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
      ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

      // Containers

      AcquirerConfigDataMapping.CreateMap(mapperCfg);
      AcquirerContactAddrMapping.CreateMap(mapperCfg);
      // Containers that carry dates get a converter: initialisation and admin data get the
      // date-only one, and batch data and the reconciliation header get the date-time one.
      AcquirerInitServerDataMapping.CreateMap(mapperCfg, dateConverter);
      AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, dateConverter);
      AdminDataMapping.CreateMap(mapperCfg, dateConverter);
      AdminDataStatusMapping.CreateMap(mapperCfg, dateConverter);
      AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
      BatchDataFinancialMapping.CreateMap(mapperCfg, dateTimeConverter);
      BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, dateTimeConverter);
      BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, dateTimeConverter);
      CardProfileTableDataMapping.CreateMap(mapperCfg);
      CertificationAuthDataMapping.CreateMap(mapperCfg);
      CommunicationAddressMapping.CreateMap(mapperCfg);
      CurrencyDataMapping.CreateMap(mapperCfg);
      DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
      MagStripeRangeMapping.CreateMap(mapperCfg);
      MerchantContactAddressMapping.CreateMap(mapperCfg);
      MerchantNameAndLocationMapping.CreateMap(mapperCfg);
      OriginalDataElementsMapping.CreateMap(mapperCfg);
      RemoveConfigDataMapping.CreateMap(mapperCfg);
      ProductRecordsMapping.CreateMap(mapperCfg);
      ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, dateTimeConverter);
      TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);
      TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);
      TerminalConfigDataStatusMapping.CreateMap(mapperCfg);
      TerminalFloorLimitMapping.CreateMap(mapperCfg);
      TerminalConfigDataMapping.CreateMap(mapperCfg);
      ThresholdRandomSelectionMapping.CreateMap(mapperCfg);
      TransactionRangeMapping.CreateMap(mapperCfg);
    }
  }
}
