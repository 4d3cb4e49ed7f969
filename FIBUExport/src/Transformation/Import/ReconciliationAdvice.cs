/*
 * Parses an XML reconciliation advice into header fields and a list of settlement batches with
 * derived amounts. The ReconciliationAdvice constructor reads the header, then builds one
 * ReconciliationBatchData for each detail element whose TrxAccept is at most 199. Each batch
 * parses its element in three passes, looks up its product and branch in FibuSyncConfiguration,
 * and computes commission, original, net and gross amounts by acquirer. Batch failures are not
 * thrown at once. They are collected in the advice's shared ParsingExceptions list, and the advice
 * constructor throws one combined exception after every batch is built.
 */
using System.Xml.Linq;
using System.Collections.Generic;
using System.Linq;
using System;
using Raldatec.Utils.Common;
using

FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Resources;
using FIBUExport.Configuration.ProductFolder;
using Raldatec.EFTConnect;

namespace FIBUExport.Transformation.Import
{
	/// <summary>
	/// This class represents the Reconciliation Advice (ReconAdv).
	/// </summary>
	public class ReconciliationAdvice
	{
		#region constructor
		/// <summary>
		/// The header elements AcqID, MctID, PeEndDate and RAFDate must be present, because a
		/// missing one makes .Value throw. AcquirerId is set before any batch is built because each
		/// batch reads it from this advice for its product lookup.
		/// </summary>
		public ReconciliationAdvice(long exportSeq, EndpointPMS pms, XElement rafHead, List<XElement> bdRecDetails)
		{
			this.ExportSeq = exportSeq;
			this.EndpointPMS = pms;
			XNamespace ns = rafHead.Name.Namespace;
			AcquirerId = rafHead.Element(ns + "AcqID").Value;
			MerchantId = rafHead.Element(ns + "MctID").Value;
			PeriodEndDate = DateTime.ParseExact(rafHead.Element(ns + "PeEndDate").Value, "yyyyMMdd", null);
			RafDate = DateTime.ParseExact(rafHead.Element(ns + "RAFDate").Value, "yyyyMMdd", null);

			this.ReconciliationBatches = new List<ReconciliationBatchData>();
			foreach (var item in bdRecDetails)
			{
				// Every detail element must carry TrxAccept as an integer; elements with codes
				// above 199 produce neither a batch nor a parsing error.
				int code = Int32.Parse(item.Element(ns + "TrxAccept").Value);
				if (code > 199)
					continue;



				// The batch constructor catches its own errors, so a failed batch is still added
				// here; the check below then throws for the whole advice.
				this.ReconciliationBatches.Add(new ReconciliationBatchData(this, item));
			}

			// Messages are joined one per line. Batches add only distinct messages, so a failure
			// repeated across records appears once.
			string allMessages = string.Empty;
			foreach (Exception parsingException in ParsingExceptions)
			{
				allMessages += parsingException.Message + "\n";
				
			}
			if (allMessages.Length > 0)
                throw new Exception("Following errors occurred during the parsing process:\n" + allMessages);

		}
		#endregion

		#region public properties
		public EndpointPMS EndpointPMS { get; private set; }
		public List<ReconciliationBatchData> ReconciliationBatches { get; private set; }
		public long ExportSeq { get; private set; }
		#endregion

		#region properties from element: rafhead

		public DateTime RafDate { get; private set; }
		public string AcquirerId { get; private set; }
		public string MerchantId { get; private set; }
		public DateTime PeriodEndDate { get; private set; }
		#endregion

		#region errorhandling

        /// <summary>
        /// Filled by the ReconciliationBatchData constructors through the advice reference they
        /// receive; the field initializer creates the list before the constructor body runs.
        /// </summary>
        public List<Exception> ParsingExceptions = new List<Exception>();
		#endregion
	}

	#region ReconciliationBatchData

	public class ReconciliationBatchData
	{
		#region constructor

		/// <summary>
		/// Init constructor
		/// </summary>
		public ReconciliationBatchData(ReconciliationAdvice reconAdvice, XElement bdrecdet)
		{
            try
            {
                this.ReconciliationAdvice = reconAdvice;
                XNamespace ns = bdrecdet.Name.Namespace;
                // The order of the passes matters: the mandatory pass sets Product, TrxDateTime
                // and TrxAcceptanceCode, which the special pass reads to pick the payment date,
                // the sequence-counter fallback and whether fee amounts are required.
                ParseMandatoryElements(ns, bdrecdet);
                ParseOptionalElements(ns, bdrecdet);
                ParseSpecialElements(ns, bdrecdet);

                int coefficient = this.GetCoefficient(this.TrxTypeExtension, this.TrxAcceptanceCode, this.Product.AcquirerId, this.AmountSettlement);

                // Without AmtSettlementCurrC the settlement is taken to be in the transaction
                // currency, which also selects the OriginalAmount branch below.
                if (this.SettlementCurrency == null)
                    this.SettlementCurrency = this.TrxCurrency;

                // The key takes the form
                // ExportSeq-paymentdate(yyyyMMdd)-LocationId-CurrencyCode-ProductId, with
                // "-SettleID" appended only when a SettleID element was present. A null Branch or
                // Product throws here, and the catch collects it as a parsing error.
                SettlementId = string.Format("{0}-{1}-{2}-{3}-{4}", ReconciliationAdvice.ExportSeq, AcquirerPaymentDate.ToString("yyyyMMdd"), Branch.LocationId, SettlementCurrency.CurrencyCode, Product.ProductId);

                if (SettleID.Length > 0)
                    SettlementId += "-" + SettleID;

                if (this.TrxAcceptanceCode >= 200 && this.TrxAcceptanceCode < 300)
                {
                    this.CommissionAmount = 0;
                    this.GrossAmount = 0;
                }
                else
                {
                    // Sign rules by acquirer: acq_gzs negates the fee; acq_post with
                    // TrxTypeExtension 4 forces the commission negative; acq_first takes the fee's
                    // magnitude, then flips it and forces the coefficient to -1 for extension 4;
                    // any other acquirer takes -fee times the coefficient. For example, a fee of
                    // 150 with a coefficient of -1 gives 150.
                    if (this.Product.AcquirerId == "acq_gzs")
                    {
                        // use amtfee for CommissionAmamount
                        CommissionAmount = AmountFee* -1;
                    }
                    else if (this.TrxTypeExtension == 4 && this.Product.AcquirerId == "acq_post")
                    {
                        CommissionAmount = System.Math.Abs(this.AmountFee) * -1;
                    }
                    else if (this.Product.AcquirerId == "acq_first")
                    {
                        if (this.AmountFee > 0)
                            this.CommissionAmount = System.Math.Abs(this.AmountFee);
                        else
                            this.CommissionAmount = this.AmountFee * -1;
                        if (this.TrxTypeExtension == 4)
                        {
                            this.CommissionAmount = this.CommissionAmount * -1;
                            // The overridden coefficient also feeds OriginalAmount and NetAmount
                            // below.
                            coefficient = -1;
                        }
                    }
                    else
                    {
                        this.CommissionAmount = this.AmountFee * -1 * coefficient;
                    }
                }
                // With differing currencies the original amount is rebuilt from settlement plus
                // fee: a settlement of 9850 and a fee of 150 with coefficient 1 give 10000.
                if (this.TrxCurrency != this.SettlementCurrency)
                    this.OriginalAmount = (Math.Abs(this.AmountSettlement) + this.AmountFee) * coefficient;
                else
                    this.OriginalAmount = Math.Abs(this.AmountTransaction) * coefficient;

                this.NetAmount = Math.Abs(this.AmountSettlement) * coefficient;
                // Adds the commission computed above, which is positive here unless
                // TrxTypeExtension is 4.
                if (this.Product.AcquirerId == "acq_first" & this.AmountFee < 0)
                {
                    this.NetAmount += this.CommissionAmount;
                }

                if (this.Product.AcquirerId == "acq_gzs")
                {
                    this.GrossAmount = this.AmountSettlement + this.AmountFee;
                }
                else if (this.Product.AcquirerId == "acq_post")
                {
                    this.GrossAmount = this.OriginalAmount;
                }
                else
                {
                    // The gross is net plus commission when that equals the original amount,
                    // otherwise net minus commission. For example, a net of 9850 and a commission
                    // of -150 give 9700, which differs from an original of 10000, so the gross
                    // becomes 9850 - (-150) = 10000.
                    long check = this.NetAmount + this.CommissionAmount;
                    if (check == this.OriginalAmount)
                        this.GrossAmount = check;
                    else
                    {
                        this.GrossAmount = this.NetAmount - this.CommissionAmount;
                        if (this.TrxTypeExtension == 4 & this.Product.AcquirerId == "acq_first")
                        {
                            this.GrossAmount = this.NetAmount;
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Only the first exception with a given message is kept. The batch keeps whatever
                // fields were set before the failure.
                if (reconAdvice.ParsingExceptions.FirstOrDefault((x) => x.Message == ex.Message) == null)
                    reconAdvice.ParsingExceptions.Add(ex);
            }
		}
		#endregion
			

		#region mandatory element properties
		/// <summary>
		/// getter on reconcilliation advoice
		/// </summary>
		public ReconciliationAdvice ReconciliationAdvice { get; private set; }
		public CPBranch Branch { get; private set; }
		public Product Product { get; private set; }
		public long CommissionAmount { get; private set; }
		public long OriginalAmount { get; private set; }
		public long GrossAmount { get; private set; }
		public long NetAmount { get; private set; }
		public DateTime AcquirerPaymentDate { get; private set; }
		public CurrencyInfo FeeCurrency { get; private set; }
		protected long AmountFee { get; private set; }
		protected long AmountOther { get; private set; }
		public CurrencyInfo SettlementCurrency { get; private set; }
		protected long AmountSettlement { get; private set; }
		protected string BrandId { get; private set; }
		public string ContractPartnerNo { get; private set; }
		public string SettleID { get; private set; }
		public string SettlementId { get; private set; }
		public string TerminalId { get; private set; }
		protected int TrxAcceptanceCode { get; private set; }
		protected long AmountTransaction { get; private set; }
		public CurrencyInfo TrxCurrency { get; private set; }
		public DateTime TrxDateTime { get; private set; }
		protected int TrxOrigin { get; private set; }
		public long TrxSeqCounter { get; private set; }
        public string AdditionalMerchantData { get; private set; }
        public int TrxTypeExtension { get; private set; }
        
              


        #endregion

      

		#region parse 'bdrecdet'

        #region get mandatory element properties
        /// <summary>
        /// Each of the seven elements must be present, or an ApplicationException quotes the
        /// record's inner XML; number and date format errors reach the constructor's catch. Product
        /// is looked up by the advice's acquirer and the brand, and Branch by the endpoint and the
        /// terminal.
        /// </summary>
        private void ParseMandatoryElements(XNamespace ns, XElement bdrecdet)
		{
			Dictionary<string, string> elements = new Dictionary<string, string>();
			foreach (var item in new string[] { "BrandID", "TrmID", "TrxAmt", "TrxCurrC", "TrxDate", "TrxAccept" , "TrxTypeExt"})
			{
				
				var element = bdrecdet.Element(ns + item);
				if (element == null)
					throw new ApplicationException(string.Format("The element '{0}' is not available in 'bdrecdet':\n{1}", item, bdrecdet.GetXmlNode().InnerXml));
				elements.Add(item, element.Value);
			}

			this.BrandId = elements["BrandID"];
			this.Product = FibuSyncConfiguration.Instance.ProductPool.getProductByEp2(this.ReconciliationAdvice.AcquirerId, this.BrandId, FormatEp2AID.Base64);

			this.TerminalId = elements["TrmID"];
			this.Branch = FibuSyncConfiguration.Instance.OrganizationStructure.GetBranchByEp2(ReconciliationAdvice.EndpointPMS, this.TerminalId);

            this.AmountTransaction = long.Parse(elements["TrxAmt"]);
            int trxCurrId = Int32.Parse(elements["TrxCurrC"]);
            this.TrxCurrency = CurrencyHelper.GetCurrencyInfo(trxCurrId);
            this.TrxDateTime = DateTime.ParseExact(elements["TrxDate"], "yyyyMMdd", null);
            this.TrxAcceptanceCode = int.Parse(elements["TrxAccept"]);
            this.TrxTypeExtension = int.Parse(elements["TrxTypeExt"]);
        }
		#endregion

		#region get special element properties
		private void ParseSpecialElements(XNamespace ns, XElement bdrecdet)
		{
			// The fallback formats TrxDateTime before TrxTime is added further down, so the
			// counter is the date followed by 000000.
			XElement element = bdrecdet.Element(ns + "TrxSeqCnt");
			if (element != null && !String.IsNullOrEmpty(element.Value))
				this.TrxSeqCounter = long.Parse(element.Value);
			else
				this.TrxSeqCounter = long.Parse(this.TrxDateTime.ToString("yyyyMMddHHmmss"));
		
			// AcqPayDate is required for every acquirer, acq_first included, even though that
			// acquirer's payment date is then replaced with the advice's RafDate.
			element = bdrecdet.Element(ns+ "AcqPayDate");
			if (element == null)
				throw new ApplicationException(string.Format("Acquirer Payment Date (ep2:AcqPayDate) is not present for terminal {0} (ep2:TrxSeqCnt = {1}). The ep2 configuration setup needs to be updated for this terminal.", this.TerminalId,this.TrxSeqCounter));
			this.AcquirerPaymentDate = DateTime.ParseExact(element.Value, "yyyyMdd", null);
			if (this.Product.AcquirerId == "acq_first")
			{
				this.AcquirerPaymentDate = ReconciliationAdvice.RafDate;
			}

			element = bdrecdet.Element(ns + "SettleID");
			this.SettleID = element != null ? element.Value : string.Empty;

			// properties also available for copy_, send reversal. so it shoud not be mandatory
			element = bdrecdet.Element(ns + "AmtFee");
			// AmtFee and AmtSettlement are required only for acceptance codes below 200; for other
			// codes a missing element leaves the amount at 0.
			if (element != null)
				this.AmountFee = long.Parse(element.Value);
			else if (TrxAcceptanceCode < 200)
				throw new ApplicationException(string.Format("The element 'AmtFee' is not available in 'bdrecdet':\n{0}", bdrecdet.GetXmlNode().InnerXml));

			element = bdrecdet.Element(ns + "AmtSettlement");
			if (element != null)
				this.AmountSettlement = long.Parse(element.Value);
			else if (TrxAcceptanceCode < 200)
				throw new ApplicationException(string.Format("The element 'AmtSettlement' is not available in 'bdrecdet':\n{0}", bdrecdet.GetXmlNode().InnerXml));

			// When present, TrxTime adds its time of day to the date-only TrxDateTime.
			element = bdrecdet.Element(ns + "TrxTime");
			if (element != null)
			{
				TimeSpan time = DateTime.ParseExact(element.Value, "HHmmss", null).TimeOfDay;
				this.TrxDateTime = this.TrxDateTime.Add(time);
			}
		}
		#endregion

		#region get optional properties
		/// <summary>
		/// Each element is read only when present; an absent one leaves its property at the
		/// default: null for currencies and partner number, 0 for amounts.
		/// </summary>
		private void ParseOptionalElements(XNamespace ns, XElement bdrecdet)
		{
			XElement element = bdrecdet.Element(ns + "AmtFeeCurrC");
			if (element != null)
				this.FeeCurrency = CurrencyHelper.GetCurrencyInfo(Int32.Parse(element.Value));
	
			element = bdrecdet.Element(ns + "AmtOther");
			if (element != null)
				this.AmountOther = long.Parse(element.Value);

			element = bdrecdet.Element(ns + "AmtSettlementCurrC");
			if (element != null)
				this.SettlementCurrency = CurrencyHelper.GetCurrencyInfo(Int32.Parse(element.Value));

			element = bdrecdet.Element(ns + "ContractPNo");
			if (element != null)
				this.ContractPartnerNo = element.Value;
		

			element = bdrecdet.Element(ns + "TrxOri");
			if (element != null)
				this.TrxOrigin = int.Parse(element.Value);
		}

		#endregion
		#endregion

		#region helper
		/// <summary>
		/// Starts from the configured coefficient for the type extension. Acceptance code 100
		/// overrides it: for acq_gzs it becomes the sign of the amount passed in (the caller's
		/// AmountSettlement), so -500 gives -1 and 0 gives 0; for any other acquirer it becomes -1.
		/// </summary>
		private int GetCoefficient(int trxTypeExt, int trxAccept, string acquirerId, long netAmount)
		{
			int c = FibuSyncConfiguration.Instance.TrxTypePool.GetCoefficient(trxTypeExt);

			// special handling for copy bytes (trxAccept=100)
			if (trxAccept == 100)
			{
				if (acquirerId == "acq_gzs")
				{
					c = Math.Sign(netAmount);
				}
				else
				{
					c = -1;
				}
			}

			return c;
		}

		#endregion



	}

	#endregion

}
