/*
 * Reads one bank statement, either from MT940-style text cut into tagged fields or from one
 * camt.053 XML entry, and exposes its header values, balances and a list of SwiftUmsatz turnovers.
 * The text constructor splits the message on "\n:" and, when NS fields are present, first merges
 * the info of zero-amount 61 entries into the last nonzero one. It then dispatches each field by
 * its two-digit tag, pairing every 61 field with a following 86 or NS field. The XML constructor
 * builds turnovers per entry or per transaction, depending on configuration, and sets only the
 * closing balance.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.XPath;
using System.Xml.Linq;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Connectivity.AccountInfo;

namespace FIBUExport.Transformation.Import
{
	public class SwiftMessage
	{
		public SwiftMessage(string swiftMessage, Dictionary<string, string> mt940BitmapDictionary)
		{
			try
			{
				swiftUmsatzList = new System.Collections.Generic.List<SwiftUmsatz>();
				// Joins continuation lines that begin with ": " to the line before, so the split
				// does not treat them as new fields; each resulting field looks like "20:REF".
				swiftMessage = swiftMessage.Replace("\n: ", ": ");
				String[] fieldArray = Util.SplitByString(swiftMessage, "\n:");
				if (swiftMessage.Contains("\n:NS:"))
				{
					// Index of the last 61 field with a nonzero amount; it stays -1 until one is
					// seen.
					int lastFieldTag61Index = -1;
					for (int i = 0; i < fieldArray.Length; i++)
					{
					  // Takes the 8 characters after the last "\n30" in the next field and parses
					  // them as a long to drop leading zeros, so "00012345" becomes "12345".
					  if (fieldArray[i].StartsWith("28"))
							blz = long.Parse(fieldArray[i + 1].Substring(fieldArray[i + 1].LastIndexOf("\n30") + 3, 8)).ToString();
					  
						if (fieldArray[i].StartsWith("60"))
							openingBalance = new SwiftOpeningBalance(this, fieldArray[i]);
						
						// Only 61 fields that come after a 60 field take part in this pre-pass.
						if (fieldArray[i].StartsWith("61:") && openingBalance != null)
						{
							SwiftUmsatz swiftUmsatz = new SwiftUmsatz(this, fieldArray[i]);
							// A zero-amount turnover is never listed, so its NS text, minus "NS:"
							// and ending in a newline, is appended to the NS field after the last
							// nonzero 61 to keep the info.
							if (swiftUmsatz.Amount == 0)
							{
								if (fieldArray[i + 1].StartsWith("NS:"))
								{
									SwiftInfoField swiftInfoField = new SwiftInfoField(fieldArray[i + 1]);
									if (fieldArray[lastFieldTag61Index + 1].StartsWith("NS:"))
									{
										String nsTag = fieldArray[i + 1].Substring(3);
										if (nsTag[nsTag.Length - 1] != '\n')
											nsTag += "\n";
										fieldArray[lastFieldTag61Index + 1] += nsTag;
									}
								}
							}
							else
								lastFieldTag61Index = i;
						}
					}
				}
				// Main pass; field order matters because 61 may consume the field after it.
				for (int i = 0; i < fieldArray.Length; i++)
				{
					if (fieldArray[i].Length > 0)
					{
						int fieldTagNr = 0;
						// Non-numeric tags such as "NS" leave the tag at 0 and are ignored here
						// unless a 61 case consumed them.
						if (Util.isNumeric(fieldArray[i].Substring(0, 2)))
							fieldTagNr = int.Parse(fieldArray[i].Substring(0, 2));

						switch (fieldTagNr)
						{
							case 0: //:XX:
								
								break;
							case 20: //Auftragsreferenz
								// Substring(3) drops the "20:" prefix.
								auftragsReferenzNr = fieldArray[i].Substring(3);
								break;
							case 21: //Bezugsreferenz
								bezugsReferenzNr = fieldArray[i].Substring(3);
								break;
							case 25: //Account Info
								// For "25:12345678/0001234567" this gives ["12345678",
								// "0001234567"]: bank code first, account second; a value without
								// a slash yields one part.
								String[] accInfo = fieldArray[i].Substring(3).Replace("//", String.Empty).Split('/');
								if (accInfo.Length >= 2)
								{
									try
									{
										// If the bank code is not numeric, blz keeps its earlier
										// value.
										blz = long.Parse(accInfo[0]).ToString();
									}
									catch
									{
									}

									kontoNr = accInfo[1];
									// With the IBAN option on, an account number whose length is
									// not 21 is converted, using the configured bank code when one
									// is set.
									if (FibuSyncConfiguration.Instance.Settings.IBANRechner && kontoNr.Length != 21)
									{
										if (FibuSyncConfiguration.Instance.Settings.IbanBlz != string.Empty)
										{
											blz = FibuSyncConfiguration.Instance.Settings.IbanBlz;
										}
										Raldatec.Modules.WelmeZo.IbanConverter ibanConv = new Raldatec.Modules.WelmeZo.IbanConverter();
										kontoNr = ibanConv.GetIban(kontoNr, blz);

										if (kontoNr == "31")
										{
											throw new Exception(String.Format("IBAN Rechner veraltet!"));
										}
									}
								}
								else
								{
									kontoNr = accInfo[0];
									if (FibuSyncConfiguration.Instance.Settings.IBANRechner && kontoNr.Length != 21)
									{
										if (FibuSyncConfiguration.Instance.Settings.IbanBlz != string.Empty)
										{
											blz = FibuSyncConfiguration.Instance.Settings.IbanBlz;
										}
										Raldatec.Modules.WelmeZo.IbanConverter ibanConv = new Raldatec.Modules.WelmeZo.IbanConverter();
										kontoNr = ibanConv.GetIban(kontoNr, blz);

										if (kontoNr == "31")
										{
											throw new Exception(String.Format("IBAN Rechner veraltet!"));
										}
									}

									// Leading zeros are stripped only in the single-part form.
									if (Util.isNumeric(kontoNr))
										kontoNr = long.Parse(kontoNr).ToString();
								}

								// Looks up the address of a matching pooled account; if several
								// match, the last one wins.
								for (int bankAccNr = 0; bankAccNr < AccountBalancePool.Instance.Accounts.Count; bankAccNr++)
								{
									if (AccountBalancePool.Instance.Accounts[bankAccNr].AccountNo == kontoNr)
									{
										kontoBez = AccountBalancePool.Instance.Accounts[bankAccNr].Address;
									}
								}

								// Keeps the description non-null for callers.
								if (string.IsNullOrEmpty(kontoBez))
								{
									kontoBez = string.Empty;
								}
								break;
							case 28: //Auszugs- und Blattnummer
								// Substring(4) skips a tag with letter and colon; "28C:00012/001"
								// yields auszugsNr 12 and blattNr 1, and an empty first part
								// leaves auszugsNr at 0.
								string[] nrArray = fieldArray[i].Substring(4).Split('/');
								if (nrArray[0] != string.Empty)
									auszugsNr = long.Parse(nrArray[0]);
								if (nrArray.Length > 1)
									blattNr = long.Parse(nrArray[1]);
								break;
							case 60: //Opening Balance
								openingBalance = new SwiftOpeningBalance(this, fieldArray[i]);
								break;
							case 61:
								SwiftUmsatz swiftUmsatz = new SwiftUmsatz(this, fieldArray[i]);
								// The first 23 characters of subfield 9 are the key into the
								// bitmap dictionary.
								if (swiftUmsatz.SubField9Message.Length >= 23)
								{
									string mt940ReferenceKey = swiftUmsatz.SubField9Message.Substring(0, 23);
									if (mt940BitmapDictionary.ContainsKey(mt940ReferenceKey))
									{
										swiftUmsatz.LocalBitmapPath = mt940BitmapDictionary[mt940ReferenceKey];
									}
								}

								// Only positive amounts are listed, though the info field below is
								// still attached to the object.
								if (swiftUmsatz.Amount > 0)
									swiftUmsatzList.Add(swiftUmsatz);
								// A turnover without a following 86 or NS field gets no info
								// field.
								if (fieldArray.Length <= i + 1 || (!fieldArray[i + 1].StartsWith("86") && !fieldArray[i + 1].StartsWith("NS")))
									break;
								swiftUmsatz.SwiftInfoField = new SwiftInfoField(fieldArray[i + 1]);
								// Falls back to a path written after "Bild:" in the info text,
								// used only if that file exists.
								if (swiftUmsatz.LocalBitmapPath == string.Empty && swiftUmsatz.SwiftInfoField.UnstructuredInfoMessage.IndexOf("Bild:") >= 0)
								{
									string bitmapPath = swiftUmsatz.SwiftInfoField.UnstructuredInfoMessage.Substring(swiftUmsatz.SwiftInfoField.UnstructuredInfoMessage.IndexOf("Bild:") + 5);
									if (File.Exists(bitmapPath))
									{
										swiftUmsatz.LocalBitmapPath = bitmapPath;
									}
								}
								// The info field was consumed, so the loop must not parse it
								// again.
								i++;//Skip one line
								break;
							case 62: //Closing Balance
								closingBalance = new SwiftClosingBalance(this, fieldArray[i]);
								break;
						}
					}
				}
			}
			catch (Exception e)
			{
                // This message is rethrown unchanged so callers can recognise it; any other error
                // is wrapped with the raw message and the original exception text.
                if (e.Message == "IBAN Rechner veraltet!")
                {
                    throw new Exception(String.Format("IBAN Rechner veraltet!"));
                }
                throw new Exception(String.Format("Error while parsing SwiftMessage {0}. Exception thrown: {1}", swiftMessage, e.ToString()));
            }
		}

		/// <summary>
		/// The opening balance, references, bank code and statement numbers keep their defaults on
		/// this path.
		/// </summary>
		public SwiftMessage(XElement ntry, string kontonr, string curr, XNamespace nscamt53,long cAmount, string kontobez)
		{
            kontoNr = kontonr;
            kontoBez = kontobez;
            swiftUmsatzList = new System.Collections.Generic.List<SwiftUmsatz>();
            // The configuration decides whether an entry becomes one turnover or one per
            // transaction.
            if (FibuSyncConfiguration.Instance.Settings.Camt053Aggregation)
            {
                AggregateAndAddTransactions(ntry, nscamt53, curr);
            }
            else
            {
                AddTransactions(ntry, nscamt53, curr);
            }
            // The closing balance comes from cAmount passed in by the caller, not from the entry.
            closingBalance = new SwiftClosingBalance(this, curr, cAmount);
        }

		private string auftragsReferenzNr = string.Empty;
		public string AuftragsReferenzNr
		{
			get
			{
				return auftragsReferenzNr;
			}
		}

		private string bezugsReferenzNr = string.Empty;
		public string BezugsReferenzNr
		{
			get
			{
				return bezugsReferenzNr;
			}
		}

		private string blz = string.Empty;
		public string Blz
		{
			get
			{
				return blz;
			}
		}

		private string kontoNr = string.Empty;
		public string KontoNr
		{
			get
			{
				return kontoNr;
			}
		}

        private string kontoBez = string.Empty;
        public string Kontobez
        {
            get
            {
                return kontoBez;
            }
        }

        private long auszugsNr;
		public long AuszugsNr
		{
			get
			{
				return auszugsNr;
			}
		}

		private long blattNr;
		public long BlattNr
		{
			get
			{
				return blattNr;
			}
		}

		private System.Collections.Generic.List<SwiftUmsatz> swiftUmsatzList;
		public SwiftUmsatz[] SwiftUmsaetze
		{
			get
			{
				// ToArray returns a new array, so callers cannot change the internal list through
				// it.
				return swiftUmsatzList.ToArray();
			}
		}

		public int SwiftUmsaetzCount
		{
			get
			{
				return swiftUmsatzList.Count;
			}
		}

		private SwiftOpeningBalance openingBalance = null;
		public SwiftOpeningBalance OpeningBalance
		{
			get
			{
				return openingBalance;
			}
		}

		private SwiftClosingBalance closingBalance = null;
		public SwiftClosingBalance ClosingBalance
		{
			get
			{
				return closingBalance;
			}
		}

        #region Camt 053
        /// <summary>
        /// Adds one turnover for the whole entry, with no transaction detail element.
        /// </summary>
        private void AggregateAndAddTransactions(XElement ntry, XNamespace nscamt53, string currency)
        {
            var newEntry = new SwiftUmsatz(this, ntry, null, currency, nscamt53)
            {
                SwiftInfoField = new SwiftInfoField(ntry, null, nscamt53)
            };

            this.swiftUmsatzList.Add(newEntry);
        }

        /// <summary>
        /// Splits an entry into one turnover per TxDtls element only when the batch count parses as
        /// greater than 1 and TxDtls elements exist; otherwise it adds a single turnover built from
        /// the entry alone.
        /// </summary>
        private void AddTransactions(XElement ntry, XNamespace nscamt53, string currency)
        {
            var noOfTandips = ntry.Element(nscamt53 + "NtryDtls")?.Element(nscamt53 + "Btch")?.Element(nscamt53+"NbOfTxs");
            var entryDetails = ntry.Element(nscamt53 + "NtryDtls")?.Elements(nscamt53 + "TxDtls");

            if(noOfTandips != null && int.TryParse(noOfTandips.Value,out var ttaNums) && ttaNums > 1 && entryDetails != null && entryDetails.Any())
            {
                foreach (var ele in ntry.Element(nscamt53 + "NtryDtls").Elements(nscamt53 + "TxDtls"))
                {
                    var newEntry = new SwiftUmsatz(this, ntry, ele, currency, nscamt53)
                    {
                        SwiftInfoField = new SwiftInfoField(ntry, ele, nscamt53)
                    };

                    this.swiftUmsatzList.Add(newEntry);
                }
            }
            else
            {
                var newEntry = new SwiftUmsatz(this, ntry, null, currency, nscamt53)
                {
                    SwiftInfoField = new SwiftInfoField(ntry, null, nscamt53)
                };

                this.swiftUmsatzList.Add(newEntry);
            }
        }
        #endregion
    }
}
