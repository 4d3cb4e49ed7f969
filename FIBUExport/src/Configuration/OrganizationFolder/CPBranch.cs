/*
 * Models one branch under a CPCentral, stored in XML as attributes plus a list of cpterminal
 * elements, with its ids, address, state, counters and terminals. The owning CPCentral is set
 * either by the constructor or by the CPCentral.CPBranches setter during loading. FilialNummer and
 * CentralId read through that reference. checkIntegrity groups the global EFT booking rules by
 * currency. For each amount source it counts how often each product appears in rules containing
 * this branch's LocationId, then reports duplicate, missing or unrequired products.
 * GetAffectedRules and GetHTMLOverview read the same global configuration to count rules and
 * render the branch.
 */
namespace FIBUExport.Configuration.OrganizationFolder
{
	using System;
    using System.Collections.Generic;
 	using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using Raldatec.EFTConnect;

	using FIBUExport.Configuration.ProductFolder;
    using FIBUExport.Common;
	
	public class CPBranch : IComparable, IHTMLOverview
	{
        private string	        branchId;
        private string	        locationId;
        private string	        commonName;
		private string 	        street;
		private string	        postalCode;
		private string  	    city;
        /// <summary>
        /// Zero is the "not set" marker that the FilialNummer getter tests. The constructor passes
        /// zero by default, so a derived value is used unless a caller or the XML supplies one.
        /// </summary>
        private long            filialNummer = 0L;
        /// <summary>
        /// Running counter advanced by getNextLaufnummer and written out through the LaufNummer
        /// attribute, so numbering carries on from the stored value after a reload.
        /// </summary>
        private long            laufNummer = 0L;
        private CPState         state;
        /// <summary>
        /// Backing list for Terminals. The getter hands out a new array each time, so replacing the
        /// list has to go through the Terminals setter.
        /// </summary>
        private List<CPTerminal> terminals = new List<CPTerminal>();

        
		/// <summary>
		/// XmlSerializer needs this parameterless constructor. Fields are then filled from the
		/// attributes, and CPCentral stays null until the owning central assigns it.
		/// </summary>
		public CPBranch()
		{
		}

        /// <summary>
        /// state defaults to NEW. The CPCentral.CPBranches setter later promotes NEW to EXISTENT
        /// when branches are loaded.
        /// </summary>
        public CPBranch(CPCentral cpCentral, string branchId, string locationId, string commonName, string street, string postalCode, string city, CPState state = CPState.NEW, long filialNummer = 0L)
        {
            this.CPCentral = cpCentral;
            
			this.branchId = branchId;
			this.locationId = locationId;
			this.commonName = commonName;
			this.street = street;
			this.postalCode = postalCode;
			this.city = city;
			this.state = state;
			this.filialNummer = filialNummer;
		}

        [XmlIgnore]
        public CPCentral CPCentral
        {
            get;
            set;
        }

        /// <summary>
        /// Goes through the parent, so it yields an empty string instead of throwing while the
        /// branch has no CPCentral.
        /// </summary>
        [XmlIgnore]
        public string	CentralId
        {
            get
            {
                if (CPCentral == null)
                    return string.Empty;
                else
                    return CPCentral.CentralId;
            }
        }

        [XmlAttribute("BranchId")]
        public string   BranchId
		{
            get
            {
                return this.branchId;
            }
            set
            {
                this.branchId = value;
            }
		}

        [XmlAttribute("FilialNummer")]
        public long   FilialNummer
        {
            get
            {
                // Zero means "not set": the number is derived lazily from the ids and cached in
                // the field. For TopasPMS it is BranchId parsed as a whole; otherwise it is the
                // seven characters from index 8 of LocationId, e.g. "ABCDEFGH0012345XY" gives
                // 12345.
                if (this.filialNummer == 0L)
				{
                    // Needs CPCentral set, and for non-TopasPMS a LocationId of at least 15
                    // characters, or Substring throws. A failed parse leaves zero, so the
                    // derivation is retried on every read.
                    if (this.CPCentral.EndpointPMS == EndpointPMS.TopasPMS)
						long.TryParse(this.branchId, out this.filialNummer);
					else
						long.TryParse(this.locationId.Substring(8, 7), out this.filialNummer);
				}
				return this.filialNummer;
            }
            set
            {
                this.filialNummer = value;
            }
        }

        [XmlAttribute("LocationId")]
        public string	LocationId
        {
            get
            {
                return this.locationId;
            }
            set
            {
                this.locationId = value;
            }
        }

        [XmlAttribute("CommonName")]
        public string   CommonName
        {
            get
            {
                return this.commonName;
            }
            set
            {
                this.commonName = value;
            }
        }

        /// <summary>
        /// A non-empty AddInfo takes precedence over CommonName as the display name.
        /// </summary>
        public string   Caption
        {
            get
            {
				if (!string.IsNullOrEmpty(AddInfo))
					return AddInfo;
				else
					return CommonName;
            }
        }

        /// <summary>
        /// Builds "Caption, Street, PostalCode City" and leaves out any part that is empty or equal
        /// to the caption. For example, caption "Main", street "Road 1", postal code "8000" and
        /// city "Town" give "Main, Road 1, 8000 Town". The postal code is only written together
        /// with the city, so a branch with a postal code but no city shows just caption and street.
        /// </summary>
        public string   Description
        {
            get
            {
                string description = Caption;
				bool streetExists = Street != description && Street.Length > 0;
				bool postalCodeExists = PostalCode != description && PostalCode.Length > 0;
				bool cityExists = City != description && City.Length > 0;

				if (streetExists)
					description += ", " + Street;
				if (cityExists)
				{
					description += ", ";
					if (postalCodeExists)
						description += PostalCode + " ";
					description += City;
				}
				return description;
            }
        }

        [XmlAttribute("Street")]
        public string	Street
		{
            get
            {
                return this.street;
            }
            set
            {
                this.street = value;
            }
		}

        [XmlAttribute("PostalCode")]
        public string   PostalCode
        {
            get
            {
                return this.postalCode;
            }
            set
            {
                this.postalCode = value;
            }
        }

        [XmlAttribute("City")]
        public string   City
        {
            get
            {
                return this.city;
            }
            set
            {
                this.city = value;
            }
        }

        [XmlAttribute("CPState")]
        public CPState   CPState
        {
            get
            {
                return this.state;
            }
            set
            {
                this.state = value;
            }
        }

        [XmlAttribute("AddInfo")]
        public string   AddInfo
        {
           get; set;
        }
        
        [XmlAttribute("Country")]
        public string Country
        {
            get; set;
        }

        /// <summary>
        /// The setter ignores null, so an absent list keeps the current terminals. Otherwise it
        /// replaces the list and points each terminal's CPBranch back at this branch.
        /// </summary>
        [XmlElement("cpterminal")]
        public CPTerminal[]  Terminals
        {
            get
            {
                return terminals.ToArray();
            }
            set
            {
                if (value != null)
                {
                    terminals = new List<CPTerminal>(value);
                    foreach (CPTerminal terminal in terminals)
                        terminal.CPBranch = this;
                }
            }
        }

        /// <summary>
        /// Copies BranchId, CommonName, address, AddInfo and terminals from newCPBranch onto this
        /// instance, keeping the object itself. LocationId, Country, CPState, FilialNummer,
        /// LaufNummer and CPCentral are not touched.
        /// </summary>
        public void Update(CPBranch newCPBranch)
        {
            if (this.branchId != newCPBranch.BranchId)
                this.BranchId = newCPBranch.BranchId;
			if (this.commonName != newCPBranch.BranchId)
				this.CommonName = newCPBranch.CommonName;
			if (this.street != newCPBranch.Street)
				this.Street = newCPBranch.Street;
			if (this.postalCode != newCPBranch.PostalCode)
				this.PostalCode = newCPBranch.PostalCode;
			if (this.city != newCPBranch.City)
                this.City = newCPBranch.City;
            if (this.AddInfo != newCPBranch.AddInfo)
                this.AddInfo = newCPBranch.AddInfo;

            // The terminal list is copied from newCPBranch, and the terminals get their CPBranch
            // reference set to this branch.
            this.Terminals = newCPBranch.Terminals;
        }

        /// <summary>
        /// Only appends error messages and never clears the list. CPCentral.checkIntegrity calls it
        /// for every branch whose state is not INEXISTENT.
        /// </summary>
        internal void checkIntegrity(ref List<MessageObject> messages)
        {
            // Sorts the shared rule list in place before grouping. GroupBy keeps first-appearance
            // order, so currencies and their rules are visited in the sorted order. The sort also
            // changes the global configuration.
            FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules.Sort();

            # region Filialabhängige Prüfung
            // Durchlaufe alle Regeln und ordne sie nach Währung.
            foreach (var pbcur in from x in FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules group x by x.Currency)
            {
                // Erzeuge einige Zählobjekte, um später zu prüfen, ob die Produkte aus 
                // RequiredProducts exakt einmal zugeordnet sind.
                var grossAmount = new Dictionary<int, int>();
                var netAmount = new Dictionary<int, int>();
                var commissionAmount = new Dictionary<int, int>();
                var roundingDifference = new Dictionary<int, int>();
                var originalAmount = new Dictionary<int, int>();

                // Suche vorerst alle auf die aktuelle Filiale bezogenen Regeln heraus
                foreach (var rule in from x in pbcur where x.containsBranch(this.LocationId) select x)
                {
                    // An AmountSource value not listed here is not counted, so its rules take no
                    // part in the checks below.
                    switch (rule.AmountSource)
                    {
                        case AmountSourceType.GrossAmount: this.addRuleCount(grossAmount, rule); break;
                        case AmountSourceType.NetAmount: this.addRuleCount(netAmount, rule); break;
                        case AmountSourceType.CommissionAmount: this.addRuleCount(commissionAmount, rule); break;
                        case AmountSourceType.RoundingDifference: this.addRuleCount(roundingDifference, rule); break;
                        case AmountSourceType.OriginalAmount: this.addRuleCount(originalAmount, rule); break;
                    }
                }

                // The group key is the currency passed to each check, where it decides whether
                // missing products are reported.
                var curName = pbcur.Key;

                // Führe den Test für das Prüfobjekt "GrossAmount" durch
                if (FibuSyncConfiguration.Instance.Settings.IntegritySettings.RequiresGrossAmountRule)
                    this.checkAmountSourceIntegrity(messages, grossAmount, FIBUExport.Resources.Resource.GetEnumString(AmountSourceType.GrossAmount), curName);

                // Führe den Test auch für alle weiteren Prüfobjekte durch
                if (FibuSyncConfiguration.Instance.Settings.IntegritySettings.RequiresNetAmountRule)
                    this.checkAmountSourceIntegrity(messages, netAmount, FIBUExport.Resources.Resource.GetEnumString(AmountSourceType.NetAmount), curName);
                if (FibuSyncConfiguration.Instance.Settings.IntegritySettings.RequiresCommissionAmountRule)
                    this.checkAmountSourceIntegrity(messages, commissionAmount, FIBUExport.Resources.Resource.GetEnumString(AmountSourceType.CommissionAmount), curName);
                if (FibuSyncConfiguration.Instance.Settings.IntegritySettings.RequiresRoundingDifferenceRule)
                    this.checkAmountSourceIntegrity(messages, roundingDifference, FIBUExport.Resources.Resource.GetEnumString(AmountSourceType.RoundingDifference), curName);
                if (FibuSyncConfiguration.Instance.Settings.IntegritySettings.RequiresOriginalAmountRule)
                    this.checkAmountSourceIntegrity(messages, originalAmount, FIBUExport.Resources.Resource.GetEnumString(AmountSourceType.OriginalAmount), curName);
            }
            #endregion
        }

        /// <summary>
        /// Adds one per product per rule, so the final count is the number of rules of this amount
        /// source and currency that list the product. For example, two GrossAmount rules in the
        /// same currency both naming product 7 give grossAmount[7] == 2, which
        /// checkAmountSourceIntegrity reports as a duplicate.
        /// </summary>
        private void addRuleCount(Dictionary<int, int> amountCount, FIBUExport.Configuration.Export.EFT.EFTBookingRule bookingRule)
        {
            foreach (Product product in bookingRule.Products)
            {
                if (amountCount.ContainsKey(product.ProductId))
                    amountCount[product.ProductId] = amountCount[product.ProductId] + 1;	// Zähler erhöhen
                else
                    amountCount.Add(product.ProductId, 1);											// zufügen
            }
        }

        /// <summary>
        /// Prüft, ob jedes benötigte Produkt für die Betragsquelle genau einmal zugeordnet ist
        /// </summary>
        private void checkAmountSourceIntegrity(List<MessageObject> messages, Dictionary<int, int> amountCount, string amountSource, string currency)
        {
            // Each required product that is found is removed from amountCount. After this loop,
            // the dictionary holds only products that are assigned but not required, which the
            // final loop reports. The dictionary is consumed in the process.
            foreach (Product product in FibuSyncConfiguration.Instance.Settings.IntegritySettings.RequiredProducts)
            {
                if (amountCount.ContainsKey(product.ProductId))
                {
                    // A count above one means several rules for this amount source and currency
                    // book the same product.
                    if (amountCount[product.ProductId] > 1)
                        messages.Add(new InfoMessage(Classification.ERROR, Resources.Resource.GetString("S662"), string.Format(Resources.Resource.GetString("S665"), amountSource, commonName, product.AcquirerName, product.Brand, currency)));
                    // Removal happens whether the count is one or more, so a duplicated product is
                    // reported once here and not again as unrequired.
                    amountCount.Remove(product.ProductId);
                }
                else
                    if (currency == FibuSyncConfiguration.Instance.Settings.LeadCurrency)
                        // Fehlende Produkte werden nur in der Leitwährung gemeldet
                        messages.Add(new InfoMessage(Classification.ERROR, Resources.Resource.GetString("S663"), string.Format(Resources.Resource.GetString("S666"), amountSource, commonName, product.AcquirerName, product.Brand, currency)));
            }

            // Leftover ids are reported in every currency, not only the lead one. Each id is
            // looked up twice in the ProductPool to get the acquirer name and the brand.
            foreach (int productId in amountCount.Keys)
                messages.Add(new InfoMessage(Classification.ERROR, Resources.Resource.GetString("S664"), string.Format(Resources.Resource.GetString("S667"), amountSource, commonName, FibuSyncConfiguration.Instance.ProductPool.getProductById(productId).AcquirerName, FibuSyncConfiguration.Instance.ProductPool.getProductById(productId).Brand, currency)));
        }

        /// <summary>
        /// Pre-increment, so the first call on a fresh branch returns 1. The stored LaufNummer then
        /// equals the last number handed out.
        /// </summary>
        public long getNextLaufnummer()
        {
            return ++this.laufNummer;
        }

        /// <summary>
        /// Counts EFT and ESR rules whose branch list contains this LocationId, summed over all
        /// currencies. Both global lists are sorted in place on every call, including each call
        /// made while rendering an overview.
        /// </summary>
        public int GetAffectedRules()
        {
            int affectedRules = 0;

            FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules.Sort();
            foreach (FIBUExport.Configuration.Export.EFT.EFTBookingRule rule in FibuSyncConfiguration.Instance.EFTBookingStructure.BookingRules)
                if (rule.containsBranch(this.locationId))
                    affectedRules++;

            FibuSyncConfiguration.Instance.ESRBookingStructure.BookingRules.Sort();
            foreach (FIBUExport.Configuration.Export.ESR.ESRBookingRule rule in FibuSyncConfiguration.Instance.ESRBookingStructure.BookingRules)
                if (rule.containsBranch(this.locationId))
                    affectedRules++;

            return affectedRules;
        }

        [XmlAttribute("LaufNummer")]
        public long LaufNummer
        {
            get
            {
                return this.laufNummer;
            }
            set
            {
                this.laufNummer = value;
            }
        }


        //	Implementation	of
        //	IHTMLOverview
        public string GetHTMLOverview()
        {
            // Renders a header and a two-column table of the branch's fields, then a terminal
            // table only when the branch has terminals. Reading FilialNummer here may derive and
            // cache the number as a side effect.
            StringBuilder htmlOverview = new StringBuilder();

            htmlOverview.AppendLine("<div class=header>" + Resources.Resource.GetString("S0566") + "</div>");
            //Hauptinfos
            htmlOverview.AppendLine("<table>");
            htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S0130") + "</td><td>" + this.CommonName + "</td></tr>");
            htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S1009") + "</td><td>" + this.AddInfo + "</td></tr>");				
            htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S0235") + "</td><td>" + this.Street + "</td></tr>");
            htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S0114") + "</td><td>" + this.PostalCode + "</td></tr>");
            htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S0237") + "</td><td>" + this.City + "</td></tr>");
            htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S0111") + "</td><td>" + this.FilialNummer + "</td></tr>");
            htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S1034") + "</td><td>" + this.BranchId + "</td></tr>");
            htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S1037") + "</td><td>" + Resources.Resource.GetEnumString(this.state) + "</td></tr>");
            htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S0110") + "</td><td>" + this.GetAffectedRules() + "</td></tr>");
            htmlOverview.AppendLine("</table>");

            // CPTerminals
            if (this.Terminals.Count() > 0)
            {
                htmlOverview.AppendLine("<div class=header>" + Resources.Resource.GetString("S1036") + "</div>");
                htmlOverview.AppendLine("<table>");
                htmlOverview.AppendLine("<tr><th>" + Resources.Resource.GetString("S1034") + "</th><th>" + Resources.Resource.GetString("S1037") + "</th></tr>");

                // Terminals returns a new array on each access, so the count check and this loop
                // each work on their own copy.
                foreach (CPTerminal terminal in this.Terminals)
                {
                    // Rows use Append rather than AppendLine, so all terminal rows end up on a
                    // single line of the HTML.
                    htmlOverview.Append("<tr>");
                    htmlOverview.Append("<td class=row1>" + terminal.TerminalId + "</td>");
                    htmlOverview.Append("<td>" + Resources.Resource.GetEnumString(terminal.CPState) + "</td>");
                    htmlOverview.Append("</tr>");
                }
                htmlOverview.AppendLine("</table>");
            }

            return htmlOverview.ToString();
        }

        #region IComparable Members

        /// <summary>
        /// Orders branches by BranchId with string.CompareTo, which is culture-sensitive. A
        /// non-CPBranch argument throws InvalidCastException, and a null argument or a null
        /// branchId on this instance throws NullReferenceException.
        /// </summary>
        int IComparable.CompareTo(object obj)
        {
            return this.branchId.CompareTo(((CPBranch)obj).branchId);
        }

        #endregion
    }
}
