/*
 * Registers every AutoMapper map needed to convert between the version 0600 data dictionary types
 * and the unversioned model on a single MapperConfigurationExpression. CreateMaps first builds a
 * date converter and a date-time converter, both bound to the configured time zone, and hands the
 * same two instances to each message and container mapping that handles date fields.
 * Version-independent type mappings and the extension converter are registered first. The message
 * groups (COI, SIINIT, SICONFIG, FE, MISUBM, MIREC) and then the container element maps follow.
 * The two resolvers at the end decide, per transaction type, whether the available amount and its
 * currency code appear in a 0600 authorisation response.
 */
using System.Collections.Generic;
using AutoMapper;
using AutoMapper.Configuration;
using Raldatec.EP2.Model.Extensions;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.FE;
using Raldatec.EP2.Model.ModelRepository.Contract;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Converter;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned.Mapping.Converter;
using Raldatec.EP2.Model.ModelRepository.Contract.Logging;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.COI;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SIINIT;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.SICONFIG;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.FE;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.MISUBM;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Messages.MIREC;
using Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping.Container;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0600.Mapping
{
	public static class MappingConfigurator
	{
		/// <summary>
		/// Passed to the extension converter so that it knows which protocol version it is
		/// converting extensions for.
		/// </summary>
		private const string ep2Version = "0600";

		/// <summary>
		/// Only adds map definitions to mapperCfg; building the mapper from that configuration is
		/// left to the caller. internationalizationConfiguration must be non-null, because its
		/// TimeZone is read before anything is registered.
		/// </summary>
		public static void CreateMaps(IEp2ModelLogger logger, MapperConfigurationExpression mapperCfg, IEp2ModelExtensionProvider ep2ModelExtensionProvider, IInternationalizationConfiguration internationalizationConfiguration)
		{
			// A single instance of each converter is created and reused by every mapping below, so
			// all dates in this version are interpreted in the same time zone.
			var ep2DateConverter = new Ep2DateConverter(internationalizationConfiguration.TimeZone);
			var ep2DateTimeConverter = new Ep2DateTimeConverter(internationalizationConfiguration.TimeZone);

			// The version-independent TypeMapping receives the same date converter, so base type
			// conversions and the 0600 container maps treat dates alike.
			DataDictionary.Versioned.Mapping.TypeMapping.CreateMaps(mapperCfg, internationalizationConfiguration, ep2DateConverter);

			// AuthorisationResponse-to-short conversions are delegated to
			// AuthorisationResultConverter, which receives the logger.
			mapperCfg.CreateMap<AuthorisationResponse, short>().ConvertUsing(new AuthorisationResultConverter(logger));

			// One converter instance serves both directions registered below, so extensions
			// converted in and out of 0600 go through the same provider and version string.
			var ep2ExtensionConverter = new Ep2ExtensionsConverter(ep2ModelExtensionProvider, ep2Version);
			mapperCfg.CreateMap<IDictionary<string, Extensions.Ep2Extension>, IDictionary<string, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement>>().ConvertUsing(ep2ExtensionConverter);
			mapperCfg.CreateMap<IDictionary<string, Raldatec.EP2.Model.DataDictionary.Versioned.Common.Ep2ExtensionElement>, IDictionary<string, Extensions.Ep2Extension>>().ConvertUsing(ep2ExtensionConverter);

			// The version-independent encrypted data element map is added here alongside the 0600
			// maps.
			DataDictionary.Versioned.Mapping.EncryptedDataElementMapping.CreateMap(mapperCfg);

			Mapping.Messages.ErrorNotificationMessageMapping.CreateMap(mapperCfg);

			// COI message maps; the SIINIT and SICONFIG groups below reuse several of the same
			// class names, so each call is qualified by its namespace to pick the right group.
			Mapping.Messages.COI.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.COI.ConfigDataAckMessageMapping.CreateMap(mapperCfg);

			Mapping.Messages.COI.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.COI.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.COI.ConfigDataStatusResponseMessageMapping.CreateMap(mapperCfg);

			Mapping.Messages.SIINIT.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SIINIT.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SIINIT.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SIINIT.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SIINIT.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SIINIT.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SIINIT.SessionEndMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SIINIT.SessionStartMessageMapping.CreateMap(mapperCfg);

			Mapping.Messages.SICONFIG.ActivateConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.ActivateConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.ConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.ConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.ConfigDataRequestMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.ConfigDataResponseMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.RemoveConfigDataAckMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.RemoveConfigDataNotificationMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.ResetTerminalAckMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.ResetTerminalNotificationMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.SessionEndMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.SICONFIG.SessionStartMessageMapping.CreateMap(mapperCfg);

			// Only message maps that carry date-time fields receive ep2DateTimeConverter; the
			// others need no converter argument.
			Mapping.Messages.FE.AuthorisationRequestMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Mapping.Messages.FE.AuthorisationResponseMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.FE.ReversalAckMessageMapping.CreateMap(mapperCfg);
			Mapping.Messages.FE.ReversalNotificationMessageMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Mapping.Messages.MISUBM.DataSubmissionFileAckMapping.CreateMap(mapperCfg);
			Mapping.Messages.MISUBM.DataSubmissionFileMapping.CreateMap(mapperCfg);

			Mapping.Messages.MIREC.ReconciliationAdviceFileRequestMapping.CreateMap(mapperCfg);
			Mapping.Messages.MIREC.ReconciliationAdviceFileResponseMapping.CreateMap(mapperCfg);

			// Container element maps. Each one receives the date converter, the date-time
			// converter or the logger only where its fields need it. For example, AdminData gets
			// the date converter and BatchDataFinancial gets the date-time converter.
			Container.AcquirerConfigDataMapping.CreateMap(mapperCfg);
			Container.AcquirerContactAddrMapping.CreateMap(mapperCfg);
			Container.AcquirerInitServerDataMapping.CreateMap(mapperCfg, ep2DateConverter);
			Container.AcquirerInitServerDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
			Container.AdminDataMapping.CreateMap(mapperCfg, ep2DateConverter);
			Container.AdminDataStatusMapping.CreateMap(mapperCfg, ep2DateConverter);
			Container.AutomatedAddressVerificationMapping.CreateMap(mapperCfg);
			Container.BatchDataFinancialMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Container.BatchDataOfflineAdviceMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Container.BatchDataReconciliationDetailMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Container.CardProfileTableDataMapping.CreateMap(mapperCfg);
			Container.CashbackAmountRangeMapping.CreateMap(mapperCfg);
			Container.CertificationAuthDataMapping.CreateMap(mapperCfg);
			Container.CommunicationAddressMapping.CreateMap(mapperCfg);
			Container.ContactlessConfigurationOptionsMapping.CreateMap(mapperCfg);
			Container.ContactlessTerminalCapabilitiesPerKernelMapping.CreateMap(mapperCfg);
			Container.CurrencyDataMapping.CreateMap(mapperCfg);
			Container.DefaultAuthorisationAmountMapping.CreateMap(mapperCfg);
			Container.MagStripeRangeMapping.CreateMap(mapperCfg);
			Container.MerchantContactAddressMapping.CreateMap(mapperCfg);
			Container.MerchantNameAndLocationMapping.CreateMap(mapperCfg);
			Container.OriginalDataElementsMapping.CreateMap(mapperCfg);
			Container.OriginalReservationEmvDataMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Container.RemoveConfigDataMapping.CreateMap(mapperCfg);
			Container.ProductRecordsMapping.CreateMap(mapperCfg);
			Container.ReconciliationAdviceFileHeaderMapping.CreateMap(mapperCfg, ep2DateTimeConverter);
			Container.TerminalApplicationConfigDataMapping.CreateMap(mapperCfg);
			Container.TerminalApplicationConfigDataECommerceMapping.CreateMap(mapperCfg);
			Container.TerminalConfigDataStatusMapping.CreateMap(mapperCfg);
			Container.TerminalContactlessApplicationConfigDataMapping.CreateMap(mapperCfg);
			Container.TerminalContactlessLimitMapping.CreateMap(mapperCfg, logger);
			Container.TerminalFloorLimitMapping.CreateMap(mapperCfg);
			Container.TerminalConfigDataMapping.CreateMap(mapperCfg);
			Container.ThresholdRandomSelectionMapping.CreateMap(mapperCfg);
			Container.TransactionRangeMapping.CreateMap(mapperCfg);

		}

	}

	namespace Resolver
	{
		/// <summary>
		/// Supplies the currency code of the available amount for a 0600 authorisation response. It
		/// is resolved by mapping source.AmountAvailable to short? through whatever conversion the
		/// mapper has registered for that type.
		/// </summary>
		public class AmountAvailableCurrencyCodeResolver : IValueResolver<AuthorisationResponse, _0600.Messages.FE.AuthorisationResponse, short?>
		{
			public short? Resolve(AuthorisationResponse source, _0600.Messages.FE.AuthorisationResponse destination, short? destMember, ResolutionContext context)
			{
				// For AuthorisationPurchase and OnlineAdvice the field is left out of the 0600
				// message. Null is returned, and the mapper is not called.
				if (source.TransactionTypeExtension == DataDictionary.Unversioned.DataElements.TransactionTypeExtension.AuthorisationPurchase || source.TransactionTypeExtension == DataDictionary.Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice)
				{
					return null;
				}

				// Every other transaction type, including a null TransactionTypeExtension if the
				// property allows it, falls through to this line. The conversion uses the same
				// ResolutionContext, so maps registered in CreateMaps apply.
				return context.Mapper.Map<short?>(source.AmountAvailable);
			}
		}

		/// <summary>
		/// Same rule as the currency code resolver, but it yields the available amount itself as
		/// long?. The two resolvers therefore always agree on when both fields are absent.
		/// </summary>
		public class AmountAvailableResolver : IValueResolver<AuthorisationResponse, _0600.Messages.FE.AuthorisationResponse, long?>
		{
			public long? Resolve(AuthorisationResponse source, _0600.Messages.FE.AuthorisationResponse destination, long? destMember, ResolutionContext context)
			{
				if (source.TransactionTypeExtension == DataDictionary.Unversioned.DataElements.TransactionTypeExtension.AuthorisationPurchase || source.TransactionTypeExtension == DataDictionary.Unversioned.DataElements.TransactionTypeExtension.OnlineAdvice)
				{
					return null;
				}

				// The mapper's registered conversion from the type of AmountAvailable to long?
				// produces the value. A null result passes through as null.
				return context.Mapper.Map<long?>(source.AmountAvailable);
			}
		}
	}
}
