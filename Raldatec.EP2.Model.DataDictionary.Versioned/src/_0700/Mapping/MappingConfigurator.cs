/*
 * Registers the AutoMapper maps for protocol version 0700 on one caller-supplied
 * MapperConfigurationExpression. The time zone from the internationalization configuration is
 * turned once into a date converter and a date-time converter, and those two instances are handed
 * to every mapping below that converts dates, so all of them use the same zone. First the shared
 * type maps and converter-based maps are added: authorisation results, nullable short to enum,
 * encrypted elements and extension dictionaries. Then the per-message maps are added, grouped by
 * message family, and finally the container maps.
 */
using System;

using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;

using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;

using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Mapping
{
	using MessageAuthorisationResponse = DataDictionary.Unversioned.Messages.FE.AuthorisationResponse;

	public class MappingConfigurator
	{
		#region Constants

		/// <summary>
		/// Version identifier given to the extensions converter; in this method it is used only
		/// there.
		/// </summary>
		private const string ep2Version = "0700";

		#endregion

		#region Internal methods

		/// <summary>
		/// Adds every map to mapperCfg and returns nothing. The logger reaches only the
		/// authorisation result converter, and the extension provider reaches only the extensions
		/// converter. The internationalization configuration supplies the time zone and is also
		/// passed to the shared type mappings and to both compressed-numeric converters.
		/// </summary>
		internal static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg,
			IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
		{
			// Both converters are built once here and shared, so the date fields of all messages
			// and containers are read in one time zone.
			Ep2DateConverter ep2DateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
			Ep2DateTimeConverter ep2DateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

			// The version-independent type maps go first and receive the date converter built
			// above.
			Versioned.Mapping.TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, ep2DateConverter);

      // A whole unversioned authorisation response collapses to one short, and the converter that
      // computes it is given the logger.
      mapperCfg.CreateMap<MessageAuthorisationResponse, short>()
        .ConvertUsing(new Converter.AuthorisationResultConverter(logger));

			// The item authorisation result is mapped in both directions: enum to short here, and
			// short back to enum a few lines below.
			mapperCfg.CreateMap<ItemAuthorisationResult?, short?>()
				.ConvertUsing(new Converter.ItemAuthorisationResultConverter());

			#region EncryptedDataElement
			
			// The reverse direction uses a generic nullable-short-to-enum converter instead of a
			// dedicated one.
			mapperCfg.CreateMap<short?, ItemAuthorisationResult?>()
				.ConvertUsing(new NullableShortToEnumConverter<ItemAuthorisationResult>());

			// Expiration dates and plain strings both map to an encrypted string element; each map
			// gets its own converter instance built from the same configuration.
			mapperCfg.CreateMap<Unversioned.ExpirationDate, Ep2EncryptedDataElement<string>>()
				.ConvertUsing(new CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));
			mapperCfg.CreateMap<string, Ep2EncryptedDataElement<string>>()
				.ConvertUsing(new CompressedNumericToEncryptedItemConverter(internationalizationConfiguration));

			// One converter instance serves both directions of the extension dictionary map, so it
			// implements the type converter interface for each direction.
			Ep2ExtensionsConverter ep2ExtensionConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);
			mapperCfg.CreateMap<System.Collections.Generic.IDictionary<string, Ep2Extension>,
				System.Collections.Generic.IDictionary<string, Versioned.Common.Ep2ExtensionElement>>()
				.ConvertUsing(ep2ExtensionConverter);

			mapperCfg.CreateMap<System.Collections.Generic.IDictionary<string, Versioned.Common.Ep2ExtensionElement>,
				System.Collections.Generic.IDictionary<string, Ep2Extension>>()
				.ConvertUsing(ep2ExtensionConverter);
			#endregion
			// Registers the maps for the encrypted data elements themselves, after the converter
			// maps above that target the same element type.
			Versioned.Mapping.EncryptedDataElementMapping.CreateMap(mapperCfg);

			#region Messages

      // The message maps start here; in this block only the FE authorisation request and the
      // reversal notification receive the date-time converter.
      Messages.ErrorNotificationMessageMapping.CreateMap(mapperCfg);

			#region COI
      // The COI family covers config data notification, acknowledgement, request, response and
      // status response.
      Messages.COI.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Messages.COI.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Messages.COI.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
			Messages.COI.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
			Messages.COI.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);
			#endregion

			#region SIINIT
			// SIINIT and SICONFIG reuse many class names, but each lives in its own namespace and
			// is registered separately.
			Messages.SIINIT.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Messages.SIINIT.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Messages.SIINIT.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Messages.SIINIT.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Messages.SIINIT.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Messages.SIINIT.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Messages.SIINIT.SessionEndMessageMapping.CreateMap(mapperCfg);
			Messages.SIINIT.SessionStartMessageMapping.CreateMap(mapperCfg);
			#endregion

			#region SICONFIG
			// SICONFIG adds config data request and response and the terminal reset pair to the
			// names SIINIT uses.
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
			#endregion

			#region FE

			// The authorisation request needs the date-time converter; the response map below
			// takes only the configuration.
			Messages.FE.AuthorisationRequestMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Messages.FE.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);

			Messages.FE.ReversalAckMessageMapping.CreateMap(mapperCfg);
			Messages.FE.ReversalNotificationMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			#endregion

			#region MISUBM
			// MISUBM registers the data submission file and its acknowledgement.
			Messages.MISUBM.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
			Messages.MISUBM.DataSubmissionFileMapping.CreateMap(mapperCfg);
			#endregion

			#region MIREC
			// MIREC registers the reconciliation advice file request and response.
			Messages.MIREC.ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
			Messages.MIREC.ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);
			#endregion
			#endregion

			#region Container
			// The container maps that handle dates receive the shared date converter, and those
			// with timestamps receive the shared date-time converter.
			Container.AcquirerConfigDataMapping.CreateMap(mapperCfg);
			Container.AcquirerContactAddrMapping.CreateMap(mapperCfg);
			// Init server data and its status both receive the date converter.
			Container.AcquirerInitServerDataMapping.CreateMap(mapperCfg, ep2DateConverter);
			Container.AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
			Container.AdditionalInfoMapping.CreateMap(mapperCfg);
			Container.AdminDataMapping.CreateMap(mapperCfg, ep2DateConverter);
			Container.AdminDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
			Container.AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
			// The three batch data containers receive the date-time converter.
			Container.BatchDataFinancialMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Container.BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Container.BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Container.CardProfileTableDataMapping.CreateMap(mapperCfg);
			Container.CashbackAmountRangeMapping.CreateMap(mapperCfg);
			Container.CertificationAuthDataMapping.CreateMap(mapperCfg);
			Container.CommunicationAddressMapping.CreateMap(mapperCfg);
			Container.ContactlessConfigurationOptionsMapping.CreateMap(mapperCfg);
			Container.ContactlessConfigurationOptionsPureMapping.CreateMap(mapperCfg);
      Container.ContactlessPanRetrievalDataMapping.CreateMap(mapperCfg);
			Container.ContactlessRrpParametersMapping.CreateMap(mapperCfg);
			Container.ContactlessTerminalCapabilitiesPerKernelMapping.CreateMap(mapperCfg);
			Container.CurrencyDataMapping.CreateMap(mapperCfg);
			Container.DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
			Container.InfoItemMapping.CreateMap(mapperCfg);
			Container.ItemMapping.CreateMap(mapperCfg);
			Container.MagStripeRangeMapping.CreateMap(mapperCfg);
			Container.MagneticStripeLanguageMapping.CreateMap(mapperCfg);
			Container.MerchantContactAddressMapping.CreateMap(mapperCfg);
			Container.MerchantNameAndLocationMapping.CreateMap(mapperCfg);
			Container.OriginalDataElementsMapping.CreateMap(mapperCfg);
      Container.OriginalReservationEmvDataMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
      Container.OriginalReservationDataMapping.CreateMap(mapperCfg);
      Container.PetrolPosdDataMapping.CreateMap(mapperCfg);
			Container.RemoveConfigDataMapping.CreateMap(mapperCfg);
			Container.ProductRecordsMapping.CreateMap(mapperCfg);
			Container.ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Container.RestrictionsPerAidMapping.CreateMap(mapperCfg);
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
			#endregion
		}

		#endregion
	}
}
