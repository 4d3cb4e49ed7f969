/*
 * Builds one accounting booking under a configured booking rule, from an EFT reimbursement, a
 * settlement, a batch, one transaction or a same-currency group of transactions. Each constructor
 * stores its source object and sets a provisional booking date. It then runs Initialize, which
 * creates one detail booking per detail rule, fills the text elements and may replace the date
 * according to the rule's posting level. The matching calculate overload picks a detail booking by
 * branch and product, adds the amount chosen by the rule's amount source, and records per-key
 * counts in the static BookedList at the granularity set by the static IntegrityCheckLevel.
 * CompoundBookings later merges bookings that share the same date-qualified hash.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Configuration.ProductFolder;
using FIBUExport.Resources;
using FIBUExport.Transformation.Export;
using FIBUExport.Transformation.Import;

namespace FIBUExport.Transformation.Export
{
	/// <summary>
	/// Summary description for EFTBooking.
	/// </summary>
	public class EFTBooking : Booking
	{
		/// <summary>
		/// Only supplied if a full reimbursement is booked.
		/// </summary>
		private Reimbursement reimbursement;

		/// <summary>
		/// Only supplied if a whole settlement is booked.
		/// </summary>
		private Settlement settlement;

		/// <summary>
		/// Only supplied if a batch is booked.
		/// </summary>
		private Batch batch;

		/// <summary>
		/// Only supplied if a transaction is booked.
		/// </summary>
		Transaction[] transactions;

		/// <summary>
		/// Original date based on batch/reimbursement/accounting period...
		/// </summary>
		DateTime bookingDateOrigin;

		/// <summary>
		/// Effective booking date based on settlementlevel/batchlevel/transactionlevel...
		/// </summary>
		DateTime bookingDate;

		/// <summary>
		/// If GroupProducts is true, separate the different products.
		/// </summary>
		bool groupProducts;

		/// <summary>
		/// If GroupBranches is true, separate the different CP branches.
		/// </summary>
		bool groupBranches;

		/// <summary>
		/// The type of amount to be used for final amount.
		/// </summary>
		AmountSourceType amountSource;

		/// <summary>
		/// Kept so that ValutaDate can resolve the valuta date through the reimbursement whenever
		/// it is read, so it must be assigned before ValutaDate is first used.
		/// </summary>
		EFTBookingRule bookingRule;
		/// <summary>
		/// Backup list of booked items to check if counts matches with actual bookings
		/// </summary>
		internal static Dictionary<string, AmountBookedInfo> BookedList { get; set; }

		/// <summary>
		/// Shared by every instance: it selects whether booked counts are keyed per settlement,
		/// batch or transaction ID. Batch bookings reject Settlement, and transaction bookings
		/// accept only Transaction. Any value not handled by a switch records no counts.
		/// </summary>
		internal static IntegrityCheckLevel IntegrityCheckLevel { get; set; }

		/// <summary>
		/// Constructor for bookings on reimbursement level.
		/// </summary>
		/// <param name="bookingRule">The booking rule from configuration.</param>
		/// <param name="reimbursement">The reimbursement.</param>
		public EFTBooking(EFTBookingRule bookingRule, Reimbursement reimbursement)
			: base(bookingRule, reimbursement.Currency, "")
		{ // A reimbursement can only contain one currency.
			// The rule and the reimbursement are stored before bookingDate is set, because
			// ValutaDate reads both through the Reimbursement property.
			this.bookingRule = bookingRule;
			this.reimbursement = reimbursement;
			bookingDate = ValutaDate;
			// Initialize copies this provisional date into bookingDateOrigin before the posting
			// level may override it.
			Initialize(bookingRule);

			// Calculate amount:
			foreach (Settlement settlement in reimbursement.Settlements)
			{
				// Every settlement of the reimbursement adds to the detail bookings; settlements
				// that do not match the rule are skipped inside calculate.
				calculate(bookingRule, settlement);
			}
		}

		/// <summary>
		/// Constructor for bookings on settlement level.
		/// </summary>
		/// <param name="bookingRule">The booking rule from configuration.</param>
		/// <param name="settlement">The settlement.</param>
		public EFTBooking(EFTBookingRule bookingRule, Settlement settlement)
			: base(bookingRule, settlement.Currency, "")
		{ // A settlement can only contain one currency.
			// Stored first, since ValutaDate resolves the reimbursement through the settlement
			// field.
			this.bookingRule = bookingRule;
			this.settlement = settlement;
			bookingDate = ValutaDate;
			Initialize(bookingRule);

			// Calculate amount:
			calculate(bookingRule, settlement);
		}

		/// <summary>
		/// Constructor for bookings on batch level.
		/// </summary>
		/// <param name="bookingRule">The booking rule from configuration.</param>
		/// <param name="batch">The batch.</param>
		public EFTBooking(EFTBookingRule bookingRule, Batch batch)
			: base(bookingRule, batch.Currency, "")
		{ // Batch can only contain one currency.
			this.bookingRule = bookingRule;
			this.batch = batch;
			// Reads the Batch property, which returns the field just assigned.
			bookingDate = Batch.BatchDate;
			Initialize(bookingRule);

			// Calculate amount:
			calculate(bookingRule, batch);
		}

		/// <summary>
		/// Constructor for bookings on transaction level.
		/// </summary>
		/// <param name="bookingRule">The booking rule from configuration.</param>
		/// <param name="transactions">The transactions.</param>
		public EFTBooking(EFTBookingRule bookingRule, Transaction[] transactions)
			: base(bookingRule, transactions[0].Currency, "")
		{
			this.bookingRule = bookingRule;
			// The base constructor already took the first transaction's currency, so a group
			// spanning several currencies is rejected here.
			if (transactions.GroupBy(x => x.Currency).Count() > 1)
			{
				throw new ApplicationException(string.Format("Multiple Currencies in batch '{0}'.",
					transactions[0].Batch.BatchId));
			}

			this.transactions = transactions;
			// Batch and settlement are taken from the first transaction so that Batch, Settlement
			// and Reimbursement still resolve, because Transaction returns null when more than one
			// element is held.
			batch = transactions[0].Batch;
			settlement = batch.Settlement;
			// Formatting to yyyyMMdd and parsing back drops the time of day, so the date is
			// midnight and the business-day shift in Initialize is skipped unless the posting
			// level replaces the date.
			bookingDate = DateTime.ParseExact(transactions[0].TransactionDate.ToString("yyyyMMdd"), "yyyyMMdd", null);
			Initialize(bookingRule);

			// Calculate amount:
			calculate(bookingRule, transactions);
		}

		/// <summary>
		/// Constructor for bookings on transaction level.
		/// </summary>
		/// <param name="bookingRule">The booking rule from configuration.</param>
		/// <param name="transaction">The transaction.</param>
		public EFTBooking(EFTBookingRule bookingRule, Transaction transaction)
			: base(bookingRule, transaction.Currency, "")
		{ // Transactions can only contain one currency.
			this.bookingRule = bookingRule;
			// Wrapping the single transaction lets the Transaction property return it; the
			// settlement is stored so that Reimbursement resolves through it.
			transactions = new Transaction[] { transaction };
			settlement = transaction.Batch.Settlement;
			// The Transaction property works here only because transactions now holds exactly one
			// element; this date keeps its time of day and so may be shifted in Initialize.
			bookingDate = Transaction.TransactionDate;
			Initialize(bookingRule);

			// Calculate amount:
			calculate(bookingRule, transaction);
		}

		/// <summary>
		/// Must run after the source fields and the provisional bookingDate are set, because the
		/// date switch reads Reimbursement and Batch, and bookingDateOrigin copies bookingDate.
		/// </summary>
		private void Initialize(EFTBookingRule bookingRule)
		{
			// Set the eft source that is to be used for this booking
			EFTSource = bookingRule.EFTSource;

			// Create detail bookings from rules:
			EFTDetailBooking detailBooking;
			foreach (EFTDetailRule rule in bookingRule.DetailRules)
			{
				// One detail booking is created per detail rule, in rule order; getDetailBooking
				// later searches them in this same order.
				detailBookings.Add(new EFTDetailBooking(rule, this));
			}

			// Build fields:
			detailBooking = ((EFTDetailBooking)detailBookings[0]);
			this.Element2 = detailBooking.BuildText(this.Element2);
			this.Element3 = detailBooking.BuildText(this.Element3);
			this.Element4 = detailBooking.BuildText(this.Element4);
			this.Element5 = detailBooking.BuildText(this.Element5);

			GroupBranches = bookingRule.GroupBranches;
			GroupProducts = bookingRule.GroupProducts;

			// Stored on the booking for callers; the amount lookups below read AmountSource from
			// the rule directly.
			AmountSource = bookingRule.AmountSource;

			// Captured before the posting-level override and the time shift, so BookingDateOrigin
			// keeps the date the constructor chose.
			bookingDateOrigin = bookingDate;

			// Build booking date:
			if (bookingRule.ConsolidationLevel != Configuration.Export.ConsolidationLevel.Transaction)
			{
				// Applies only to consolidated bookings: the date is replaced by the one at the
				// level the rule names, and a posting level not listed here leaves the
				// constructor's date.
				switch (bookingRule.PostingDateLevel)
				{
					case EFTPostingLevel.AccountingPeriod:
						bookingDate = Reimbursement.AccountingMonth;
						break;
					case EFTPostingLevel.Reimbursement:
						bookingDate = Reimbursement.ReimbursementDate;
						break;
					case EFTPostingLevel.Settlement:
						bookingDate = ValutaDate;
						break;
					case EFTPostingLevel.Batch:
						bookingDate = Batch.BatchDate;
						break;
				}
			}

			// A date with a time of day, for example 14:30:00 formatted as 143000, goes through
			// the business-day shift; midnight values are kept as they are.
			if (bookingDate.ToString("HHmmss") != "000000")
			{
				bookingDate = Util.ApplyBusinessDayTimeShift(bookingDate);
			}
		}

		/// <summary>
		/// Adds the settlement's amount only when the rule matches and a detail booking is found,
		/// then counts the booked keys. Example at Transaction level: two batches of three
		/// transactions each increment six transaction keys once each.
		/// </summary>
		private void calculate(EFTBookingRule bookingRule, Settlement settlement)
		{
			DetailBooking detailBooking = getDetailBooking(bookingRule, settlement);

			if (detailBooking != null)
			{
				detailBooking.addAmount(getAmount(bookingRule, settlement));

				switch (IntegrityCheckLevel)
				{
					case IntegrityCheckLevel.Settlement:
						addBookedCount(bookingRule, settlement.SettlementId, bookingRule.AmountSource);
						break;
					case IntegrityCheckLevel.Batch:
						foreach (Batch batch in settlement.Batches)
						{
							addBookedCount(bookingRule, batch.BatchId, bookingRule.AmountSource);
						}
						break;
					case IntegrityCheckLevel.Transaction:
						foreach (Batch batch in settlement.Batches)
						{
							foreach (string item in batch.TransactionIDs)
							{
								addBookedCount(bookingRule, item, bookingRule.AmountSource);
							}
						}
						break;
				}
			}
		}

		private void calculate(EFTBookingRule bookingRule, Batch batch)
		{
			// The rule match is checked against the batch's settlement, but the amount is taken
			// from the batch itself.
			DetailBooking detailBooking = getDetailBooking(bookingRule, batch.Settlement);

			if (detailBooking != null)
			{
				detailBooking.addAmount(getAmount(bookingRule, batch));

				switch (IntegrityCheckLevel)
				{
					case IntegrityCheckLevel.Settlement:
						// The amount has already been added to the detail booking when this
						// throws.
						throw new Exception(string.Format("IntegrityCheckLevel can't be '{0}' when booking batches", IntegrityCheckLevel));
					case IntegrityCheckLevel.Batch:
						addBookedCount(bookingRule, batch.BatchId, bookingRule.AmountSource);
						break;
					case IntegrityCheckLevel.Transaction:
						foreach (string item in batch.TransactionIDs)
						{
							addBookedCount(bookingRule, item, bookingRule.AmountSource);
						}
						break;
				}
			}
		}

		/// <summary>
		/// Shared by both transaction overloads. Counts are recorded only per transaction ID, and
		/// the Settlement and Batch levels throw after the amount was added.
		/// </summary>
		private void calculateAmount(EFTBookingRule bookingRule, DetailBooking detailBooking, Transaction trx)
		{
			if (detailBooking != null)
			{
				detailBooking.addAmount(getAmount(bookingRule, trx));
				switch (IntegrityCheckLevel)
				{
					case IntegrityCheckLevel.Settlement: throw new Exception(string.Format("IntegrityCheckLevel can't be '{0}' when booking transactions", IntegrityCheckLevel));
					case IntegrityCheckLevel.Batch: throw new Exception(string.Format("IntegrityCheckLevel can't be '{0}' when booking transactions", IntegrityCheckLevel));
					case IntegrityCheckLevel.Transaction:
						addBookedCount(bookingRule, trx.TransactionId, bookingRule.AmountSource);
						break;
				}
			}
		}



		/// <summary>
		/// Every transaction must share the Date string of the first. A mismatch throws part way
		/// through, after the earlier transactions' amounts were already added.
		/// </summary>
		private void calculate(EFTBookingRule bookingRule, Transaction[] transactions)
		{
			DetailBooking detailBooking = getDetailBooking(bookingRule, transactions[0].Batch.Settlement);

			if (detailBooking != null)
			{
				// Loop through all transactions for batch:
				string trxDate = transactions[0].Date;
				foreach (Transaction trx in transactions)
				{
					// Check that all transactions are booked on the same date, throw exception if not:
					if (trxDate != trx.Date)
					{
						throw new Exception("Not all transactions have the same transaction date.");
					}
					trxDate = trx.Date;

					calculateAmount(bookingRule, detailBooking, trx);
				}
			}
		}

		private void calculate(EFTBookingRule bookingRule, Transaction transaction)
		{
			// The rule match uses the settlement of the transaction's batch.
			DetailBooking detailBooking = getDetailBooking(bookingRule, transaction.Batch.Settlement);

			if (detailBooking != null)
			{
				calculateAmount(bookingRule, detailBooking, transaction);
			}
		}

		/// <summary>
		/// Chooses the amount field named by the rule's AmountSource for the runtime type of
		/// sourceObject and multiplies it by amountFactor. Each source type accepts its own set of
		/// amount kinds, and any other kind throws the S760 message. An object that is not a
		/// settlement, batch or transaction throws NotSupportedException.
		/// </summary>
		private long getAmount(EFTBookingRule bookingRule, object sourceObject)
		{
			AmountSourceType sourceType = bookingRule.AmountSource;
			long amount = 0;

			#region Settlement
			if (sourceObject is Settlement)
			{
				Settlement settlement = sourceObject as Settlement;

				switch (sourceType)
				{
					case AmountSourceType.GrossAmount:
						amount = settlement.GrossAmount * amountFactor;
						break;
					case AmountSourceType.NetAmount:
						amount = settlement.NetAmount * amountFactor;
						break;
					case AmountSourceType.CommissionAmount:
						// With the commission-currency feature off, the commission is always
						// booked. With it on, it is booked only when the commission currency
						// equals the rule's currency; otherwise the amount stays 0.
						if (!Util.IsCommissionCurrencyEnabled ||
							(Util.IsCommissionCurrencyEnabled && settlement.CommissionCurrency == bookingRule.Currency))
							amount = settlement.CommisionAmount * amountFactor;
						break;
					case AmountSourceType.RoundingDifference:
						amount = settlement.RoundingDifference * amountFactor;
						break;
					case AmountSourceType.DCCKickbackAmount:
						amount = settlement.DCCKickbackAmount * amountFactor;
						break;
					case AmountSourceType.FinancialAmount:
						amount = settlement.FinancialAmount * amountFactor;
						break;
					case AmountSourceType.ErrorAmount:
						amount = settlement.ErrorAmount * amountFactor;
						break;
					default:
						throw new Exception(string.Format(Resource.GetString("S760"), //The '{0}' value '{1}' is not expected here.
							Resource.GetEnumString(EFTSourceType.Settlement), Resource.GetEnumString(sourceType)));
				}
			}
			#endregion
			#region Batch
			else if (sourceObject is Batch)
			{
				Batch batch = sourceObject as Batch;

				switch (sourceType)
				{
					case AmountSourceType.OriginalAmount:
						// The checks run in order: the original amount if its currency matches the
						// rule; 0 when original-currency handling is enabled; the gross amount if
						// the batch currency matches; otherwise an exception. Example: original in
						// USD, batch in EUR, rule in EUR, feature off gives GrossAmount times
						// amountFactor.
						if (batch.OriginalCurrency == bookingRule.Currency)
							amount = batch.OriginalAmount * amountFactor;
						else if (Util.IsOriginalCurrencyEnabled) // let system calculate booking amount, no EFT table available yet for conversions
						{ }
						else if (batch.Currency == bookingRule.Currency)
							amount = batch.GrossAmount * amountFactor;
						else throw new ApplicationException(string.Format("No currency match in batch '{0}' and rule '{1}'.",
							batch.BatchId, rulename));
						break;
					case AmountSourceType.ErrorAmount:
						amount = batch.ErrorAmount * amountFactor;
						break;
					case AmountSourceType.CommissionAmount:
						if (!Util.IsCommissionCurrencyEnabled ||
							(Util.IsCommissionCurrencyEnabled && batch.CommissionCurrency == bookingRule.Currency))
							amount = batch.CommissionAmount * amountFactor;
						break;
					case AmountSourceType.NetAmount:
						amount = batch.NetAmount * amountFactor;
						break;
					case AmountSourceType.GrossAmount:
						amount = batch.GrossAmount * amountFactor;
						break;
					case AmountSourceType.DCCKickbackAmount:
						amount = batch.DCCKickbackAmount * amountFactor;
						break;
					default:
						throw new Exception(string.Format(Resource.GetString("S760"), //The '{0}' value '{1}' is not expected here.
							Resource.GetEnumString(EFTSourceType.Batch), Resource.GetEnumString(sourceType)));
				}
			}
			#endregion
			#region Transaction
			else if (sourceObject is Transaction)
			{
				Transaction trx = sourceObject as Transaction;

				switch (sourceType)
				{
					case AmountSourceType.OriginalAmount:
						// Uses the same order of currency checks as for batches, applied to the
						// transaction's fields.
						if (trx.OriginalCurrency == bookingRule.Currency)
							amount = trx.OriginalAmount * amountFactor;
						else if (Util.IsOriginalCurrencyEnabled) // let system calculate booking amount, no EFT table available yet for conversions
						{ }
						else if (trx.Currency == bookingRule.Currency)
							amount = trx.GrossAmount * amountFactor;
						else throw new ApplicationException(string.Format("No currency match in trx '{0}' and rule '{1}'.",
							trx.TransactionId, rulename));
						break;
					case AmountSourceType.NetAmount:
						amount = trx.NetAmount * amountFactor;
						break;
					case AmountSourceType.GrossAmount:
						amount = trx.GrossAmount * amountFactor;
						break;
					case AmountSourceType.CommissionAmount:
						if (!Util.IsCommissionCurrencyEnabled ||
							(Util.IsCommissionCurrencyEnabled && trx.CommissionCurrency == bookingRule.Currency))
							amount = trx.CommissionAmount * amountFactor;
						break;
					case AmountSourceType.DCCKickbackAmount:
						amount = trx.DCCKickbackAmount * amountFactor;
						break;
					default:
						throw new Exception(string.Format(Resource.GetString("S760"), //The '{0}' value '{1}' is not expected here.
							Resource.GetEnumString(EFTSourceType.PerDayTrx), Resource.GetEnumString(sourceType)));
				}
			}
			#endregion

			else throw new NotSupportedException();
			return amount;
		}

		/// <summary>
		/// Gets or creates the shared entry for the key and increments the counter that matches
		/// sourceType. OriginalAmount and unlisted types leave the counters unchanged, although a
		/// new entry is still created. BookedList must be assigned before any booking is
		/// calculated.
		/// </summary>
		private void addBookedCount(EFTBookingRule bookingRule, string key, AmountSourceType sourceType)
		{
			AmountBookedInfo booked;
			#region Add or get current count
			if (BookedList.ContainsKey(key))
			{
				booked = BookedList[key];
			}
			else
			{
				booked = new AmountBookedInfo(key);
				BookedList.Add(key, booked);
			}
			#endregion

			switch (sourceType)
			{
				case AmountSourceType.GrossAmount: booked.GrossAmountCount++; break;
				case AmountSourceType.NetAmount: booked.NetAmountCount++; break;
				case AmountSourceType.CommissionAmount: booked.CommissionAmountCount++; break;
				case AmountSourceType.RoundingDifference: booked.RoundingDifferenceCount++; break;
				case AmountSourceType.DCCKickbackAmount: booked.DCCKickbackCount++; break;
				case AmountSourceType.ErrorAmount: booked.ErrorAmountCount++; break;
				case AmountSourceType.FinancialAmount: booked.FinancialAmountCount++; break;
				case AmountSourceType.OriginalAmount: break;
				default:
					break;
			}
		}

		/// <summary>
		/// Returns 0 both for unknown keys and for source types without a counter, such as
		/// OriginalAmount.
		/// </summary>
		private int getBookedCount(AmountSourceType sourceType, string key)
		{
			if (BookedList.ContainsKey(key))
			{
				AmountBookedInfo booked = BookedList[key];
				switch (sourceType)
				{
					case AmountSourceType.GrossAmount: return booked.GrossAmountCount;
					case AmountSourceType.NetAmount: return booked.NetAmountCount;
					case AmountSourceType.CommissionAmount: return booked.CommissionAmountCount;
					case AmountSourceType.RoundingDifference: return booked.RoundingDifferenceCount;
					case AmountSourceType.DCCKickbackAmount: return booked.DCCKickbackCount;
					case AmountSourceType.ErrorAmount: return booked.ErrorAmountCount;
					case AmountSourceType.FinancialAmount: return booked.FinancialAmountCount;
					default:
						break;
				}
			}

			return 0;
		}

		/// <summary>
		/// With Single posting, the first detail booking is used regardless of branch or product.
		/// Otherwise the first detail booking in rule order that passes the active filters wins;
		/// with neither grouping flag set, that is simply the first one. No match returns null for
		/// MultiSingle, so the caller books nothing, and throws S759 for any other posting type.
		/// </summary>
		private DetailBooking getDetailBooking(string locationId, Product product, string currency)
		{
			if (Posting == PostingType.Single)
			{
				return detailBookings[0];
			}

			foreach (EFTDetailBooking detailBooking in detailBookings)
			{
				if (!GroupBranches || (GroupBranches && detailBooking.CPBranch.LocationId == locationId))
				{
					if (!GroupProducts || (GroupProducts && detailBooking.Product == product))
					{
						return detailBooking;
					}
				}
			}

			if (Posting == PostingType.MultiSingle)
			{
				return null;
			}

			throw new Exception(Resource.GetString("S759")); //"No possible detail booking found matching criteria.");
		}

		private DetailBooking getDetailBooking(EFTBookingRule bookingRule, Settlement settlement)
		{
			// A settlement that fails the rule gives null, which makes every calculate overload
			// skip both the amount and the counts.
			if (Util.SettlementMatchesRule(bookingRule, settlement))
			{
				return getDetailBooking(settlement.LocationId, settlement.Product, settlement.Currency);
			}

			return null;
		}

		public DateTime BookingDateOrigin
		{
			get { return bookingDateOrigin; }
		}

		public override DateTime BookingDate
		{
			get { return bookingDate; }
		}

		public override DateTime ValutaDate
		{
			// Computed on every read from the reimbursement and the stored rule.
			get { return Reimbursement.GetValutaByRule(bookingRule); }
		}
		/// <summary>
		/// Resolves the reimbursement from the most direct source available: the reimbursement
		/// field, then the settlement, the batch and finally the single transaction. With none of
		/// them set, it throws.
		/// </summary>
		public Reimbursement Reimbursement
		{
			get
			{
				if (reimbursement != null)
				{
					return reimbursement;
				}
				else if (settlement != null)
				{
					return settlement.Reimbursement;
				}
				else if (batch != null)
				{
					return batch.Settlement.Reimbursement;
				}
				else if (Transaction != null)
				{
					return Transaction.Batch.Settlement.Reimbursement;
				}

				throw new Exception("Missing reimbursement reference.");
			}
		}

		public Settlement Settlement
		{
			get
			{
				if (settlement != null)
				{
					return settlement;
				}
				else if (batch != null)
				{
					// Falls back to the batch's settlement; both transaction constructors set the
					// settlement field directly.
					return batch.Settlement;
				}

				return null;
			}
		}

		/// <summary>
		/// The single-transaction constructor leaves the batch field null, so the batch is taken
		/// from the transaction.
		/// </summary>
		public Batch Batch
		{
			get
			{
				if (batch != null)
				{
					return batch;
				}
				else if (Transaction != null)
				{
					return Transaction.Batch;
				}

				return null;
			}
		}

		public Transaction[] Transactions
		{
			get { return transactions; }
		}

		/// <summary>
		/// Non-null only when exactly one transaction is held; arrays of two or more give null.
		/// </summary>
		public Transaction Transaction
		{
			get
			{
				if (transactions != null && transactions.Length == 1)
				{
					return transactions[0];
				}

				return null;
			}
		}

		public bool GroupBranches
		{
			get { return groupBranches; }
			set { groupBranches = value; }
		}

		public bool GroupProducts
		{
			get { return groupProducts; }
			set { groupProducts = value; }
		}

		public AmountSourceType AmountSource
		{
			get { return amountSource; }
			set { amountSource = value; }
		}

		/// <summary>
		/// The source type that this booking is based on.
		/// </summary>
		public EFTSourceType EFTSource { get; private set; }

		/// <summary>
		/// Extends the base hash with the booking date as ddMMyyyy, so bookings that differ only by
		/// date get different hashes. An empty or null base hash is returned unchanged.
		/// </summary>
		public string HashValue
		{
			get
			{
				string hashValue = base.hashValue;
				if (!string.IsNullOrEmpty(hashValue))
				{
					StringBuilder builder = new StringBuilder(hashValue);
					builder.AppendFormat("{0}={1};", "BookingDate", this.BookingDate.ToString("ddMMyyyy"));
					hashValue = builder.ToString();
				}
				return hashValue;
			}
		}

		/// <summary>
		/// Adds the Amount of every other booking to the first detail booking of the first entry
		/// and returns that first booking, which is modified in place. The hash check runs after
		/// each addition, so on a mismatch the earlier amounts have already been added. A list with
		/// one booking returns it unchanged, and entries that are the same reference as the first
		/// are skipped.
		/// </summary>
		public static EFTBooking CompoundBookings(IList<EFTBooking> bookings)
		{ // bookings needs to be in proper format
			if (bookings.Count < 1)
			{
				throw new Exception("CompoundBookings requires at least two bookings.");
			}

			EFTBooking first = bookings.First();

			foreach (EFTBooking booking in bookings)
			{
				if (booking != first)
				{
					first.DetailBookings[0].addAmount(booking.Amount);
					if (booking.HashValue != first.HashValue)
					{
						throw new Exception("CompoundBookings requires same hash for all bookings.");
					}
				}
			}

			return first;
		}
	}
}
