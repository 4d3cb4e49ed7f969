/*
 * Represents one settlement and writes it out as semicolon-separated CSV. It is built either from
 * an XML settlement element, reading its attributes and nested batch elements, or from
 * reconciliation records that it groups into Batch objects while summing their amounts. Each Batch
 * gets this settlement as its parent, and the Reimbursement supplies the dates. Branch and product
 * data come from the FibuSyncConfiguration singleton. GetCSVLines emits the settlement record, if
 * its record flag is enabled, followed by every batch's own lines.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Xml;
using System.Linq;
using System.Text;
using FIBUExport.Common;

namespace FIBUExport.Transformation.Import
// ReSharper restore CheckNamespace
{
	public class Settlement : FIBUExport.Common.ICSVExport
	{
		#region Properties

		/// <summary>
		/// Set only by the reconciliation-record constructor; after the XML constructor it stays
		/// null, so the EP-2 properties below return an empty string.
		/// </summary>
		public List<ReconciliationBatchData> ReconciliationBatches { get; private set; }

		// EP-2 Contract Partner Number
		public string Ep2ContractPNo
		{
			get
			{
			    if (ReconciliationBatches == null) return string.Empty;
			    // Distinct contract partner numbers; a value is returned only when there is
			    // exactly one, e.g. records A, A give "A" while A, B or no records give an empty
			    // string.
			    var result = ReconciliationBatches.GroupBy(x => x.ContractPartnerNo);

			    if (result.Count() != 1) return string.Empty;
			    var contractPNo = result.First().Key;

			    return contractPNo ?? string.Empty;
			}
		}

		// EP-2 Settle ID
		public string Ep2SettleID
		{
			get
			{
			    if (ReconciliationBatches == null) return string.Empty;
			    // Same rule as Ep2ContractPNo: exactly one distinct settle ID is returned, while
			    // zero or several give an empty string.
			    var result = ReconciliationBatches.GroupBy(x => x.SettleID);

			    if (result.Count() != 1) return string.Empty;
			    var settleId = result.First().Key;

			    return settleId ?? string.Empty;
			}
		}

		#endregion

		#region Member Variables

		/// <summary>
		/// Amount fields are stored as integers and are only turned into text by Util.FormatAmount
		/// with the settlement currency.
		/// </summary>
		private string settlementId;
		private long grossAmount;
		private long netAmount;
		private long roundingDifference;
		private long commisionAmount;
		private long dccAmount;
		private long financialAmount;
		private long errorAmount;
		private string currency;
		private DateTime settlementDate;
		private int transactionCount;
		private string locationId;
		private int trxTypeExt;
		private FIBUExport.Configuration.ProductFolder.Product product;
		private Reimbursement reimbursement;
		private ArrayList batches = new ArrayList();
		#endregion

		public Settlement(XmlNode settlementNode, Reimbursement reimbursement)
		{
		    try
			{
		        this.reimbursement = reimbursement;
				// Every attribute read here is required; a missing one makes the indexer return
				// null and the resulting exception is rewrapped by the catch below.
				settlementId = settlementNode.Attributes["SettlementId"].Value;
				grossAmount = long.Parse(settlementNode.Attributes["GrossAmount"].Value);
				netAmount = long.Parse(settlementNode.Attributes["NetAmount"].Value);
				roundingDifference = long.Parse(settlementNode.Attributes["RoundingDifference"].Value);
				commisionAmount = long.Parse(settlementNode.Attributes["CommissionAmount"].Value);
				dccAmount = long.Parse(settlementNode.Attributes["DCCKickbackAmount"].Value);
				financialAmount = long.Parse(settlementNode.Attributes["FinAdjAmount"].Value);
				errorAmount = long.Parse(settlementNode.Attributes["ErrorAmount"].Value);
				currency = settlementNode.Attributes["Currency"].Value;
				// The date must match dd.MM.yyyy exactly; the null provider means the current
				// culture is used.
				settlementDate = DateTime.ParseExact(settlementNode.Attributes["SettlementDate"].Value,
					"dd.MM.yyyy", null);
				transactionCount = int.Parse(settlementNode.Attributes["TransactionCount"].Value);
				locationId = settlementNode.Attributes["LocationId"].Value;
				product = FIBUExport.Configuration.FibuSyncConfiguration.Instance.ProductPool.
					getProductById(int.Parse(settlementNode.Attributes["ProductId"].Value));
				if (product == null)
					throw new Exception(string.Format("Unknown product {0}", settlementNode.Attributes["ProductId"].Value));

			    foreach (XmlNode batchNode in settlementNode.SelectNodes("batch"))
			    {
			        // Invalid batch elements are skipped rather than failing the settlement, and
			        // AllBatchesValid records that at least one was dropped.
			        if (!Batch.isValid(batchNode))
			        {
			            // The field initializer sets true before this constructor body runs, so
			            // this false persists.
			            allBatchesValid = false;
			            continue;
			        }

			        var batch = new Batch(batchNode, this);
			        batches.Add(batch);
			    }
			}
			catch (Exception e)
			{
				// A shallow clone keeps the element's attributes but drops its child batch
				// elements, so the error message shows only the settlement's own data.
				XmlNode cloneNode = settlementNode.CloneNode(false);
				throw new Exception("Error while reading Settlement data: " + e.Message + "." + Environment.NewLine + "Data:'" + cloneNode.OuterXml + "'", e);
			}
		}

		public Settlement(IEnumerable<ReconciliationBatchData> reconBatches, Reimbursement reimbursement, string settlementId)
		{
			ReconciliationBatches = new List<ReconciliationBatchData>(reconBatches);
			this.reimbursement = reimbursement;
			this.settlementId = settlementId;
			// Counts reconciliation records, not the batches built from them.
			transactionCount = reconBatches.Count();
			settlementDate = reimbursement.ReimbursementDate;

			// Currency, product, branch and transaction type come from the first record; with no
			// records they stay at their defaults and no batch is created.
			var firstBatch = reconBatches.FirstOrDefault();
			if (firstBatch != null)
			{
				currency = firstBatch.SettlementCurrency.CurrencyCode;
				product = firstBatch.Product;
				locationId = firstBatch.Branch.LocationId;
				trxTypeExt = firstBatch.TrxTypeExtension;
			}

			// create batches
			foreach (var terminalGroup in reconBatches.GroupBy(x => x.TerminalId))
			{
				// Records are split per terminal and then per key from
				// Util.ApplyBusinessDayTimeShift on the transaction time, and one Batch is made
				// for each pair.
				foreach (var dayGroup in terminalGroup.GroupBy(x => Util.ApplyBusinessDayTimeShift(x.TrxDateTime)))
				{
					batches.Add(new Batch(dayGroup, this, dayGroup.Key));

					foreach (var item in dayGroup)
					{
						// Only gross, net and commission are summed here; rounding, DCC, financial
						// adjustment and error amounts stay zero for this constructor.
						grossAmount += item.GrossAmount;
						netAmount += item.NetAmount;
						commisionAmount += item.CommissionAmount;

						// Every record must match the first record's currency, product and branch;
						// any mismatch aborts construction with an exception.
						if (item.SettlementCurrency.CurrencyCode != currency)
							throw new Exception(string.Format("Currency mismatch in Settlement '{0}'", settlementId));

						if (item.Product.ProductId != product.ProductId)
							throw new Exception(string.Format("Product mismatch in Settlement '{0}'", settlementId));

						if (item.Branch.LocationId != locationId)
							throw new Exception(string.Format("Branch mismatch in Settlement '{0}'", settlementId));
					}
				}
			}
		}

		#region Properties

		public string SettlementId
		{
			get { return settlementId; }
		}
		public long GrossAmount
		{
			get { return grossAmount; }
		}
		public long NetAmount
		{
			get { return netAmount; }
		}
		public long RoundingDifference
		{
			get { return roundingDifference; }
		}
		public long CommisionAmount
		{
			get { return commisionAmount; }
		}

		public string CommissionCurrency
		{
			get
			{
				// With no batches, the commission currency falls back to the settlement currency.
				if (Batches.Length <= 0) return Currency;

				// All batches must agree on one commission currency; two or more distinct values
				// throw.
				var result = Batches.GroupBy(x => x.CommissionCurrency);
				if (result.Count() > 1) throw new ApplicationException("Multiple Commission Currencies in Settlement " + SettlementId);

				return result.First().Key;
			}
		}

		public long DCCKickbackAmount
		{
			get { return dccAmount; }
		}
		public long FinancialAmount
		{
			get { return financialAmount; }
		}
		public long ErrorAmount
		{
			get { return errorAmount; }
		}
		public string Currency
		{
			get { return currency; }
		}
		public DateTime SettlementDate
		{
			get { return settlementDate; }
		}
		public int TransactionCount
		{
			get { return transactionCount; }
		}
		public string LocationId
		{
			get { return locationId; }
		}
		public int TrxTypeExt
		{
			get => trxTypeExt;
		}
		public Configuration.OrganizationFolder.CPBranch Location
		{
			get { return FIBUExport.Configuration.FibuSyncConfiguration.Instance.OrganizationStructure.
				getCPBranch(locationId); }
		}
		public Configuration.ProductFolder.Product Product
		{
			get { return product; }
		}

		#endregion

		public Batch[] Batches
		{
			// Copies the list into a new typed array on each call, so changing the returned array
			// does not change the settlement.
			get { return (Batch[])batches.ToArray(typeof(Batch)); }
		}

	    private bool allBatchesValid = true;

        public bool AllBatchesValid => allBatchesValid;

		public Reimbursement Reimbursement
		{
			get { return reimbursement; }
		}

		#region Methods

		/// <summary>
		/// Returns the Transactions grouped by their date
		/// </summary>
		/// <returns>Transactions per day</returns>
		public Dictionary<string, List<Transaction>> GetTransactionsPerDay()
		{
			// The keys are the transactions' Date strings, and each list keeps batch order and
			// then transaction order.
			var result = new Dictionary<string, List<Transaction>>();
			foreach (Batch batch in batches)
			{
				foreach (Transaction  transaction in batch.Transactions)
				{
					var date = transaction.Date;
					if (result.ContainsKey(date))
					{
						result[date].Add(transaction);
					}
					else
					{
						result.Add(date, new List<Transaction>(new[] { transaction }));
					}
				}
			}
			return result;
		}

		public string CentralId
		{
			get
			{
			    var loc = Location;
			    // Empty when the location ID is not found in the organization structure.
			    return loc != null ? loc.CPCentral.CentralId : string.Empty;
			}
		}

		// ReSharper disable once MethodTooLong
		public string GetCSVLines()
		{
			const Configuration.EFT2CSVRecordType recordType = Configuration.EFT2CSVRecordType.Settlement; 
			var bb = new StringBuilder();

			// The settlement record is written only when this record type is enabled; batch lines
			// further down are appended either way.
			if (Util.IsRecordFlagEnabled(recordType))
			{
				//RecordType
				bb.Append((int)recordType);
				bb.Append(';');


				//SettlementID
				bb.Append(SettlementId);
				bb.Append(';');

				//Currency
				bb.Append(Currency);
				bb.Append(';');

				//GrossAmount
				bb.Append(Util.FormatAmount(GrossAmount, Currency));
				bb.Append(';');

				//NetAmount
				bb.Append(Util.FormatAmount(NetAmount, Currency));
				bb.Append(';');

				//RoundingDifference
				bb.Append(Util.FormatAmount(RoundingDifference, Currency));
				bb.Append(';');

				//CommissionAmount
				bb.Append(Util.FormatAmount(CommisionAmount, Currency));
				bb.Append(';');

				//DCCKickbackAmount
				bb.Append(Util.FormatAmount(DCCKickbackAmount, Currency));
				bb.Append(';');

				//FinanzialAdjustmentAmount
				bb.Append(Util.FormatAmount(FinancialAmount, Currency));
				bb.Append(';');

				//ErrorAmount
				bb.Append(Util.FormatAmount(ErrorAmount, Currency));
				bb.Append(';');

				//SettlementDate
				bb.Append(SettlementDate.ToString("dd.MM.yyyy"));
				bb.Append(';');

				//TransactionCount
				bb.Append(TransactionCount);
				bb.Append(';');

				// Location is looked up by location ID; the fields below stay empty when the branch
				// is missing from the organization structure.
				var loc = Location;
				
				//CentralId
				bb.Append(loc?.CentralId);
				bb.Append(';');

				//BranchId
				bb.Append(loc?.BranchId);
				bb.Append(';');

				//Shopname
				bb.Append(Util.FormatCSVText(loc?.CommonName ?? string.Empty));
				bb.Append(';');

				//Street
				bb.Append(Util.FormatCSVText(loc?.Street ?? string.Empty));
				bb.Append(';');

				//Postal Code
				bb.Append(Util.FormatCSVText(loc?.PostalCode ?? string.Empty));
				bb.Append(';');

				//City
				bb.Append(Util.FormatCSVText(loc?.City ?? string.Empty));
				bb.Append(';');

				//ProductID
				bb.Append(product?.ProductId);
				bb.Append(';');

				//Bankname
				bb.Append(Util.FormatCSVText(product?.AcquirerName ?? string.Empty));
				bb.Append(';');

				//'Brand'
				bb.Append(Util.FormatCSVText(product?.Brand ?? string.Empty));
				bb.Append(';');

				// Reimbursement Date (valuta date); CR10020
				bb.Append(Reimbursement.ValutaDate.ToString("dd.MM.yyyy"));
				// The record ends with a line break, so each batch's lines start on their own
				// line.
				bb.AppendLine();
			}

			foreach (Batch batch in Batches)
			{
				bb.Append(batch.GetCSVLines());
			}


			return bb.ToString();
		}
		#endregion
	}
}
