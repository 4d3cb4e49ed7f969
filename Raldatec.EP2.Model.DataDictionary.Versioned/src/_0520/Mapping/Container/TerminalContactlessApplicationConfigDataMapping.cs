/*
 * Registers AutoMapper maps in both directions between the 0520 versioned terminal contactless
 * application config container and its unversioned counterpart. Toward the unversioned form, the
 * listed destination members are ignored and keep their defaults. Toward the versioned form, the
 * transaction functions bitmap is shortened. The whole source object then goes into either the
 * chip or the magstripe init data member, chosen by whether a magstripe version number is present.
 * A helper reduces contactless limits to one entry per currency.
 */
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned._0520.Container;
using AutoMapper;
using AutoMapper.Configuration;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0520.Mapping.Container
{
	public static class TerminalContactlessApplicationConfigDataMapping
	{
		/// <summary>
		/// Both maps are added to the given expression, so this must run before the mapper is built
		/// from it.
		/// </summary>
		public static void CreateMap(MapperConfigurationExpression mapperCfg)
		{
			// Members not ignored here are filled by AutoMapper's name matching. Under
			// configuration validation, a destination member with no source match and no Ignore
			// would be reported as unmapped.
			mapperCfg.CreateMap<TerminalContactlessApplicationConfigData, Unversioned.Container.TerminalContactlessApplicationConfigData>()
				.ForMember(x => x.ApplicationLabel, opt => opt.Ignore())
				.ForMember(x => x.ApplicationPreferredName, opt => opt.Ignore())
				.ForMember(x => x.AsrpDataSupportedFlag, opt => opt.Ignore())
				.ForMember(x => x.CardholderVerificationMethods, opt => opt.Ignore())
				.ForMember(x => x.CashbackOnlineFlag, opt => opt.Ignore())
				.ForMember(x => x.ContactlessAccountVerificationCVMFlag, opt => opt.Ignore())
				.ForMember(x => x.ContactlessBalanceInquiryCVMFlag, opt => opt.Ignore())
				.ForMember(x => x.ContactlessChipApplicationVersionNumber, opt => opt.Ignore())
				.ForMember(x => x.ContactlessCombinationOptions, opt => opt.Ignore())
				.ForMember(x => x.ContactlessConfigurationOptionsPure, opt => opt.Ignore())
				.ForMember(x => x.ContactlessConfigurationOptions, opt => opt.Ignore())
				.ForMember(x => x.ContactlessFallbackIndicator, opt => opt.Ignore())
				.ForMember(x => x.ContactlessIssUpdateParameter, opt => opt.Ignore())
				.ForMember(x => x.ContactlessKernelId, opt => opt.Ignore())
				.ForMember(x => x.ContactlessMagStripeApplicationVersionNumber, opt => opt.Ignore())
				.ForMember(x => x.ContactlessMagStripeIndicator, opt => opt.Ignore())
				.ForMember(x => x.ContactlessTimeoutRemoval, opt => opt.Ignore())
				.ForMember(x => x.CountryRestrictionBitmap, opt => opt.Ignore())
				.ForMember(x => x.DefaultDynamicDataAuthenticationDataObjectList, opt => opt.Ignore())
				.ForMember(x => x.DefaultTrxCertificateDataObjectList, opt => opt.Ignore())
				.ForMember(x => x.DeferredAuthorisationCapability, opt => opt.Ignore())
				.ForMember(x => x.ForcedSignaturePrintingLineFlag, opt => opt.Ignore())
				.ForMember(x => x.InstallmentCapability, opt => opt.Ignore())
				.ForMember(x => x.MaxTargetPercentageForRandomSelection, opt => opt.Ignore())
				.ForMember(x => x.PartialApprovalCapability, opt => opt.Ignore())
				.ForMember(x => x.PrepaidPrintingFlag, opt => opt.Ignore())
				.ForMember(x => x.ProductRestrictionFlag, opt => opt.Ignore())
				.ForMember(x => x.CashbackAmountRanges, opt => opt.Ignore())
				.ForMember(x => x.SupportedAsrpData, opt => opt.Ignore())
				.ForMember(x => x.TargetPercentageForRandomSelection, opt => opt.Ignore())
				.ForMember(x => x.TerminalContactlessLimits, opt => opt.Ignore())
				.ForMember(x => x.TerminalActionCodeDefault, opt => opt.Ignore())
				.ForMember(x => x.TerminalActionCodeDenial, opt => opt.Ignore())
				.ForMember(x => x.TerminalActionCodeOnline, opt => opt.Ignore())
				.ForMember(x => x.TerminalContactlessTrxQualifiersForCashback, opt => opt.Ignore())
				.ForMember(x => x.ThresholdRandomSelections, opt => opt.Ignore())
				.ForMember(x => x.VoiceRequestPhoneNumber, opt => opt.Ignore())
				;
			
			// ParentContainer is left unset, so the mapper never links the result to a container.
			mapperCfg.CreateMap<Unversioned.Container.TerminalContactlessApplicationConfigData, TerminalContactlessApplicationConfigData>()
				.ForMember(x => x.ParentContainer, opt => opt.Ignore())
				.ForMember(x => x.ApplicationTrxFunctionsBitmap, opt => opt.MapFrom(y => y.ApplicationTrxFunctionsBitmap.Take(2).ToArray()))
				.ForMember(x => x.ContactlessChipInitData, opt =>
				           	{
				           		// The two conditions are complementary, so exactly one init data
				           		// member is filled per source. With a null magstripe version
				           		// number the chip data is mapped and the magstripe member is
				           		// skipped.
				           		opt.Condition(x => x.ContactlessMagStripeApplicationVersionNumber == null);

								// Mapping the source to itself passes the whole unversioned
								// container to the init data type's map, which must exist in the
								// same configuration.
								opt.MapFrom(y => y);
				           	})
				.ForMember(x => x.ContactlessMagstripeInitData, opt =>
				{
					opt.Condition(x => x.ContactlessMagStripeApplicationVersionNumber != null);

					opt.MapFrom(y => y);
				})
				;
		}

		/// <summary>
		/// Example: CHF entries A (program id "X") and B (null id), then EUR entry C (id "Y"), give
		/// [B, C].
		/// </summary>
		static List<Unversioned.Container.TerminalContactlessLimit> GetTerminalContactlessLimits(List<Unversioned.Container.TerminalContactlessLimit> terminalContactlessLimits)
		{
			var ret = new List<Unversioned.Container.TerminalContactlessLimit>();

			// GroupBy keeps currencies in order of first appearance. A null list throws
			// ArgumentNullException, and an empty list yields an empty result.
			var byCurrency = terminalContactlessLimits.GroupBy(x => x.CurrencyCode);

			foreach (var curr in byCurrency)
			{
				// Entries without a program id win. First cannot throw here because every group
				// holds at least one entry.
				var first = curr.FirstOrDefault(x => x.ContactlessApplicationPrgramId == null || x.ContactlessApplicationPrgramId.Length == 0) ??
				            curr.First();

				ret.Add(first);
			}

			return ret;
		}
	}
}
