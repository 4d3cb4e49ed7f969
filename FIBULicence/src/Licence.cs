using System;
using System.Collections.Generic;
using System.Collections;
using System.Text;
using System.Xml;
using System.Xml.Serialization;
using System.IO;
using System.Linq;
using System.Security.Cryptography.Xml;
using System.Security.Cryptography;

namespace FIBULicence
{
	/// <summary>
	/// Class managing Licence functionality.
	/// </summary>
	public sealed class Licence
	{
		/// <summary>
		/// Every string field stays empty until ImportLicenceFile runs. After an import, an
		/// attribute missing from the file also leaves it empty, because GetAttribute returns an
		/// empty string for absent attributes.
		/// </summary>
		private string licenceId = String.Empty;
		private string product = String.Empty;
		private string licenceType = String.Empty;
		private string company = String.Empty;
		private string street = String.Empty;
		private string plz = String.Empty;
		private string city = String.Empty;
		private string email = String.Empty;

		/// <summary>
		/// Every flag is false until a licence has been imported. An attribute missing from the
		/// file keeps it false.
		/// </summary>
		private bool enableSWIFT = false;
		private bool enableEFT = false;
		private bool enableAdunoEFT = false;
		private bool enableCcvEFT = false;
		private bool enableInnocardEFT = false;
		private bool enableCoopEFT = false;
		private bool enableESR = false;
		private bool enableCSV = false;
		private bool enableMRX2CSV = false;
		private bool enableEPA2CSV = false;
		private bool enableEVG2CSV = false;
		private bool enableConnectivity = false;
		private bool enableTemplates = false;
		private bool enableCurrencies = false;
		private bool enableDebitors = false;
		private bool enableDataImport = false;
		private bool enableEFT2CSV = false;
		private bool enableUserAdmin = false;
		private bool enableEditRule = false;
		private bool enableEditAccount = false;
		private bool enableEasyWizard = false;
		private bool enableEFTBranchMigration = false;
		private bool enableDatabaseVersion = false;
		private bool enableSaveExportedFiles = false;
		private bool enableEDocs = false;
		private bool enableDta = false;
		private bool enableEbics = false;
		private int maxClients = 0;

		/// <summary>
		/// These dates hold only until ImportLicenceFile replaces them. An imported feature date
		/// that is absent from the file falls back to the licence's general expiration date, not to
		/// these values.
		/// </summary>
		private DateTime swiftExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime eftExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime eftAdunoExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime eftCcvExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime eftInnocardExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime eftCoopExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime esrExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime csvExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime mrx2csvExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime epa2csvExpirationDate = DateTime.ParseExact("31.12.9999", "dd.MM.yyyy", null);
		private DateTime evg2csvExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime connectivityExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime templatesExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime currenciesExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime debitorsExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime dataImportExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime eft2csvExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);
		private DateTime userAdminExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);

		private string supportedExportFormats = String.Empty;
		/// <summary>
		/// This holds the construction time only until an import overwrites it with the file's
		/// CreationDate.
		/// </summary>
		private DateTime creationDate = DateTime.Now;
		private DateTime generalExpirationDate = DateTime.ParseExact("31.12.2999", "dd.MM.yyyy", null);

		/// <summary>
		/// This is the single shared instance. Every caller sees whatever the last
		/// ImportLicenceFile call wrote into it.
		/// </summary>
		private static Licence instance;

		/// <summary>
		/// Both fields are set only by ImportLicenceFile. ToXmlString dereferences rootNode, so it
		/// needs a completed import first.
		/// </summary>
		private SignedXml signedXml;
		private XmlNode rootNode;

		// revocation list for old customer licences
		private string[] revocationList = new string[] {
			"oyAIHUBu8jUcrcDJrW/UBA=="
		};

		/// <summary>
		/// The constructor is private, so the class can only be reached through Instance.
		/// </summary>
		private Licence()
		{
		}



		#region static Properties
		/// <summary>
		/// Gets the instance of the Licence class.
		/// </summary>
		/// <value>
		/// The instance of the Licence.
		/// </value>
		public static Licence Instance
		{
			// The instance is created on first access. It holds no licence data until
			// ImportLicenceFile is called on it.
			get
			{
				if (instance == null)
				{
					instance = new Licence();
				}
				return instance;
			}
		}
		#endregion


		#region Public methods

		/// <summary>
		/// Outputs the XML string.
		/// </summary>
		/// <returns></returns>
		public string ToXmlString()
		{
			// This returns the content of the signed Object element, not the element itself. It
			// throws NullReferenceException if no import has reached the point where rootNode is
			// set.
			return rootNode.InnerXml;
		}

		/// <summary>
		/// A disabled feature returns an empty string, so the list overload can drop it. withComma
		/// appends ", " only to enabled names.
		/// </summary>
		private string GetText(bool enabled, string name, bool withComma = false)
		{
			if (enabled)
			{
				string text = name;
				if (withComma)
				{
					text += ", ";
				}
				return text;
			}

			return string.Empty;
		}

		/// <summary>
		/// Empty entries are dropped, the rest are joined with the separator, and separators at
		/// both ends are trimmed. Example: "SIX", "", "CCV" gives "SIX,CCV", which becomes
		/// "[SIX,CCV]" as a sublist. An all-empty list gives "" without brackets.
		/// </summary>
		private string GetText(IEnumerable<string> nameList, bool isSublist = true, char seperator = ',')
		{
			var text = nameList.Where(name => !string.IsNullOrEmpty(name)).Aggregate(string.Empty, (current, name) => current + name + seperator).Trim(seperator);
			if (isSublist && !string.IsNullOrEmpty(text))
			{
				return string.Format("[{0}]", text);
			}
			return text;
		}
		
		/// <summary>
		/// The "EFT" header follows EnableEFT, which is true when any provider flag is on. "SIX"
		/// follows only the plain EFT flag. Example: only Aduno enabled gives "EFT[ADN]".
		/// </summary>
		private string GetTextEft()
		{
			StringBuilder builder = new StringBuilder();
			
			if (this.EnableEFT)
			{
				builder.Append("EFT");
				List<string> list = new List<string>()
				{
					GetText(this.EnableSIXTopasEFT, "SIX"),
					GetText(this.EnableAdunoEFT, "ADN"),
					GetText(this.EnableCcvEFT, "CCV"),
					GetText(this.EnableInnocardEFT, "INN")
				};

				builder.Append(GetText(list));
			}


			return builder.ToString();
		}

		/// <summary>
		/// SWIFT appears with a "[DC]" suffix only when connectivity is also enabled. Without SWIFT
		/// the result is empty, even if connectivity is on.
		/// </summary>
		private string GetTextSwift()
		{
			StringBuilder builder = new StringBuilder();

			if (this.EnableSWIFT)
			{
				builder.Append("SWIFT");
				List<string> list = new List<string>()
				{
					GetText(this.EnableConnectivity, "DC"),
				};

				builder.Append(GetText(list));
			}


			return builder.ToString();
		}

		/// <summary>
		/// The CSV sub-tags are shown only under an enabled CSV flag. MRX or EVG alone produce
		/// nothing.
		/// </summary>
		private string GetTextCsv()
		{
			StringBuilder builder = new StringBuilder();

			if (this.EnableCSV)
			{
				builder.Append("CSV");
				List<string> list = new List<string>()
				{
					GetText(this.EnableMRX2CSV, "MRX"),
					GetText(this.EnableEVG2CSV, "EVG")
				};

				builder.Append(GetText(list));
			}


			return builder.ToString();
		}


		/// <summary>
		/// Text for Main Info
		/// </summary>
		public string MainInfo
		{
			// Empty group texts are skipped and no outer brackets are added. Example: EFT with SIX
			// and CCV, SWIFT without DC, and no CSV gives "EFT[SIX,CCV],SWIFT".
			get
			{
				List<string> list = new List<string>()
				{
					GetTextEft(),
					GetTextSwift(),
					GetTextCsv()
				};

				return GetText(list, false);
			}
		}
		#endregion


		#region Public methods
		/// <summary>
		/// Imports a Licence xml file.
		/// </summary>
		/// <param name="xmlFileName">Full file name of the file.</param>
		/// <exception cref="System.Exception">
		/// Wrong Licence file.
		/// or
		/// Licence expired.
		/// or
		/// Licence revoked.
		/// </exception>
		public void ImportLicenceFile(string xmlFileName)
		{
			// A fresh SignedXml per import keeps references from a previous file out of this check
			// and out of GetSignedObject.
			signedXml = new SignedXml();

			XmlDocument xmlLicenceFile = new XmlDocument();
			// Whitespace must be preserved exactly. The signed digests cover the document as
			// written, and dropping whitespace would make a correctly signed file fail
			// verification.
			xmlLicenceFile.PreserveWhitespace = true;
			XmlTextReader tr = new XmlTextReader(xmlFileName);
			// With no resolver, no external DTD or entity is fetched while the file is read.
			tr.XmlResolver = null;
			xmlLicenceFile.Load(tr);
			// The whole document is in memory by now, so the reader can be closed. Below, only the
			// first element named Signature is used. A file without one passes a null element to
			// LoadXml, which throws.
			tr.Close();

			// Get the Signature-Node
			XmlNodeList signatureNodeList = xmlLicenceFile.GetElementsByTagName("Signature");

			// Load the first signature node
			signedXml.LoadXml((XmlElement)signatureNodeList[0]);
			System.Threading.Thread.Sleep(300);

			// Check the Signature
			CheckSignature();

			// Import Attribute-Values
			rootNode = GetSignedObject(xmlLicenceFile);
			// The first child of the signed Object must be the licence element itself. Whitespace
			// or text in that position makes this cast throw, because whitespace nodes are kept.
			XmlElement rootElement = (XmlElement)rootNode.FirstChild;

			// These reads happen only after CheckSignature and GetSignedObject succeeded, so each
			// value comes from the signed Object.
			this.licenceId = rootElement.GetAttribute("LicenceId");
			this.product = rootElement.GetAttribute("Product");
			this.licenceType = rootElement.GetAttribute("LicenceType");
			this.company = rootElement.GetAttribute("Company");
			this.street = rootElement.GetAttribute("Street");
			this.plz = rootElement.GetAttribute("Plz");
			this.city = rootElement.GetAttribute("City");
			this.email = rootElement.GetAttribute("Email");

			// account for old format licence (v4.19) and only extract attributes if available
			this.enableSWIFT = this.getXMLAttribute(rootElement, "EnableSWIFT", false);
			// Boolean.Parse accepts "true" or "false" in any letter case. Any other non-empty
			// value throws FormatException and ends the import at this line.
			this.enableEFT = this.getXMLAttribute(rootElement, "EnableEFT", false);
			this.enableAdunoEFT = this.getXMLAttribute(rootElement, "EnableAdunoEFT", false);
			this.enableCcvEFT = this.getXMLAttribute(rootElement, "EnableCcvEFT", false);
			this.enableInnocardEFT = this.getXMLAttribute(rootElement, "EnableInnocardEFT", false);
			this.enableESR = this.getXMLAttribute(rootElement, "EnableESR", false);
			this.enableCSV = this.getXMLAttribute(rootElement, "EnableCSV", false);
			this.enableMRX2CSV = this.getXMLAttribute(rootElement, "EnableMRX2CSV", false);
			this.enableEPA2CSV = this.getXMLAttribute(rootElement, "EnableEPA2CSV", false);
			this.enableEVG2CSV = this.getXMLAttribute(rootElement, "EnableEVG2CSV", false);
			this.enableConnectivity = this.getXMLAttribute(rootElement, "EnableConnectivity", false);
			this.enableTemplates = this.getXMLAttribute(rootElement, "EnableTemplates", false);
			this.enableCurrencies = this.getXMLAttribute(rootElement, "EnableCurrencies", false);
			this.enableDebitors = this.getXMLAttribute(rootElement, "EnableDebitors", false);
			this.enableDataImport = this.getXMLAttribute(rootElement, "EnableDataImport", false);
			this.enableEFT2CSV = this.getXMLAttribute(rootElement, "EnableEFT2CSV", false);
			this.enableUserAdmin = this.getXMLAttribute(rootElement, "EnableUserAdmin", false);
			this.enableEditRule = this.getXMLAttribute(rootElement, "EnableEditRule", false);
			this.enableEditAccount = this.getXMLAttribute(rootElement, "EnableEditAccount", false);
			this.enableEasyWizard = this.getXMLAttribute(rootElement, "EnableEasyWizard", false);
			this.enableEFTBranchMigration = this.getXMLAttribute(rootElement, "EnableEFTBranchMigration", false);
			this.enableDatabaseVersion = this.getXMLAttribute(rootElement, "EnableDatabaseVersion", false);
			this.enableSaveExportedFiles = this.getXMLAttribute(rootElement, "EnableSaveExportedFiles", false);
			this.enableEDocs = this.getXMLAttribute(rootElement, "EnableEDocs", false);
			this.enableDta = this.getXMLAttribute(rootElement, "EnableDta", false);
			this.enableEbics = this.getXMLAttribute(rootElement, "EnableEbics", false);
			this.supportedExportFormats = rootElement.GetAttribute("SupportedExportFormats");
			// A missing MaxClients yields 0. A non-numeric or out-of-range value throws.
			this.maxClients = this.getXMLAttribute(rootElement, "MaxClients", 0);
			// CreationDate and ExpirationDate are mandatory. A missing attribute reaches
			// ParseExact as an empty string and throws FormatException. Expected form:
			// "31.12.2025".
			this.creationDate = DateTime.ParseExact(rootElement.GetAttribute("CreationDate"), "dd.MM.yyyy", null);
			this.generalExpirationDate = DateTime.ParseExact(rootElement.GetAttribute("ExpirationDate"), "dd.MM.yyyy", null);
			// The general date must already be parsed here, because it is the default for every
			// feature date that follows.
			this.swiftExpirationDate = this.getXMLAttribute(rootElement, "SWIFTExpirationDate", this.generalExpirationDate);
			this.eftExpirationDate = this.getXMLAttribute(rootElement, "EFTExpirationDate", this.generalExpirationDate);
			this.eftAdunoExpirationDate = this.getXMLAttribute(rootElement, "AdunoEFTExpirationDate", this.generalExpirationDate);
			this.eftCcvExpirationDate = this.getXMLAttribute(rootElement, "CcvEFTExpirationDate", this.generalExpirationDate);
			this.eftInnocardExpirationDate = this.getXMLAttribute(rootElement, "InnocardEFTExpirationDate", this.generalExpirationDate);
			this.esrExpirationDate = this.getXMLAttribute(rootElement, "ESRExpirationDate", this.generalExpirationDate);
			this.csvExpirationDate = this.getXMLAttribute(rootElement, "CSVExpirationDate", this.generalExpirationDate);
			this.mrx2csvExpirationDate = this.getXMLAttribute(rootElement, "MRX2CSVExpirationDate", this.generalExpirationDate);
			this.evg2csvExpirationDate = this.getXMLAttribute(rootElement, "EVGCSVExpirationDate", this.generalExpirationDate);
			this.connectivityExpirationDate = this.getXMLAttribute(rootElement, "ConnectivityExpirationDate", this.generalExpirationDate);
			this.templatesExpirationDate = this.getXMLAttribute(rootElement, "TemplatesExpirationDate", this.generalExpirationDate);
			this.currenciesExpirationDate = this.getXMLAttribute(rootElement, "CurrenciesExpirationDate", this.generalExpirationDate);
			this.debitorsExpirationDate = this.getXMLAttribute(rootElement, "DebitorsExpirationDate", this.generalExpirationDate);
			this.dataImportExpirationDate = this.getXMLAttribute(rootElement, "DataImportExpirationDate", this.generalExpirationDate);
			this.eft2csvExpirationDate = this.getXMLAttribute(rootElement, "EFT2CSVExpirationDate", this.generalExpirationDate);
			this.userAdminExpirationDate = this.getXMLAttribute(rootElement, "UserAdminExpirationDate", this.generalExpirationDate);

			// check expiration date: deactivate if expired or throw exception if totally expired...
			if (DateTime.Now.CompareTo(this.generalExpirationDate) > 0)
			{
				// The dates carry no time, so a licence expiring "31.12.2025" is refused from just
				// after midnight at the start of that day. The fields above already hold this
				// file's values when this throws.
				throw new Exception("Licence expired.");
			}
			else
			{
				// Only the features listed here have their own end date. All other flags depend
				// solely on the general check above.
				this.DisableIfExpired(ref this.enableSWIFT, this.swiftExpirationDate);
				this.DisableIfExpired(ref this.enableEFT, this.eftExpirationDate);
				this.DisableIfExpired(ref this.enableAdunoEFT, this.eftAdunoExpirationDate);
				this.DisableIfExpired(ref this.enableCcvEFT, this.eftCcvExpirationDate);
				this.DisableIfExpired(ref this.enableInnocardEFT, this.eftInnocardExpirationDate);
				this.DisableIfExpired(ref this.enableESR, this.esrExpirationDate);
				this.DisableIfExpired(ref this.enableCSV, this.csvExpirationDate);
				this.DisableIfExpired(ref this.enableMRX2CSV, this.mrx2csvExpirationDate);
				this.DisableIfExpired(ref this.enableEVG2CSV, this.evg2csvExpirationDate);
				this.DisableIfExpired(ref this.enableConnectivity, this.connectivityExpirationDate);
				this.DisableIfExpired(ref this.enableTemplates, this.templatesExpirationDate);
				this.DisableIfExpired(ref this.enableCurrencies, this.currenciesExpirationDate);
				this.DisableIfExpired(ref this.enableDebitors, this.debitorsExpirationDate);
				this.DisableIfExpired(ref this.enableDataImport, this.dataImportExpirationDate);
				this.DisableIfExpired(ref this.enableEFT2CSV, this.eft2csvExpirationDate);
				this.DisableIfExpired(ref this.enableUserAdmin, this.userAdminExpirationDate);
			}

			// test if the sent licence in revoked ...
			foreach (string revoked in this.revocationList)
			{
				// The ID must match exactly, including letter case. Expiry is tested first, so an
				// expired licence that is also revoked reports "Licence expired.".
				if (this.licenceId.Equals(revoked))
				{
					throw new Exception("Licence revoked.");
				}
			}

		}


		/// <summary>
		/// Gets the X m l attribute.
		/// </summary>
		/// <param name="e">The e.</param>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <param name="defaultVale">The default vale.</param>
		/// <returns></returns>
		private bool getXMLAttribute(XmlElement e, string attributeName, bool defaultVale)
		{
			// An attribute present with an empty value is treated the same as an absent one and
			// yields the default.
			string attValue = e.GetAttribute(attributeName);
			if (!attValue.Equals(String.Empty))
			{
				// Any value other than "true" or "false" in any case throws instead of falling
				// back to the default.
				return Boolean.Parse(attValue);
			}
			else
			{
				return defaultVale;
			}
		}

		/// <summary>
		/// Gets the X m l attribute.
		/// </summary>
		/// <param name="e">The e.</param>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <param name="defaultVale">The default vale.</param>
		/// <returns></returns>
		private int getXMLAttribute(XmlElement e, string attributeName, int defaultVale)
		{
			string attValue = e.GetAttribute(attributeName);
			if (!attValue.Equals(String.Empty))
			{
				// This throws FormatException for non-digits and OverflowException for values
				// beyond the Int32 range.
				return Int32.Parse(attValue);
			}
			else
			{
				return defaultVale;
			}
		}


		/// <summary>
		/// Gets the X m l attribute.
		/// </summary>
		/// <param name="e">The e.</param>
		/// <param name="attributeName">Name of the attribute.</param>
		/// <param name="defaultVale">The default vale.</param>
		/// <returns></returns>
		private DateTime getXMLAttribute(XmlElement e, string attributeName, DateTime defaultVale)
		{
			string attValue = e.GetAttribute(attributeName);
			if (!attValue.Equals(String.Empty))
			{
				// With a null provider, parsing uses the current culture. The pattern still
				// requires two-digit day and month and a four-digit year, for example
				// "01.03.2026".
				return DateTime.ParseExact(attValue, "dd.MM.yyyy", null);
			}
			else
			{
				return defaultVale;
			}
		}

		/// <summary>
		/// Gets the Object element that is covered by the verified signature.
		/// </summary>
		/// <param name="document">The loaded licence document.</param>
		/// <returns>The signed Object element.</returns>
		/// <exception cref="System.Exception">Wrong Licence file.</exception>
		private XmlNode GetSignedObject(XmlDocument document)
		{
			// Only an element that a verified reference points to is accepted. Any other element
			// in the file, even one with the same content, is never read.
			foreach (Reference reference in signedXml.SignedInfo.References)
			{
				string uri = reference.Uri;
				// Only same-document references of the form "#id" are considered. Example: URI
				// "#lic" looks for an element with Id="lic".
				if (uri == null || !uri.StartsWith("#"))
				{
					continue;
				}
				string id = uri.Substring(1);
				foreach (XmlNode node in document.SelectNodes("//*[@Id]"))
				{
					XmlElement element = node as XmlElement;
					// The first element carrying the matching Id decides. If it is not named
					// Object, this reference is abandoned and the next one is tried.
					if (element != null && element.GetAttribute("Id") == id)
					{
						if (element.LocalName == "Object")
						{
							return element;
						}
						break;
					}
				}
			}
			// This point is reached when no reference leads to an Object element, including when
			// SignedInfo has no references at all.
			throw new Exception("Wrong Licence file.");
		}

		/// <summary>
		/// Disables the supported export format if expired.
		/// </summary>
		/// <param name="exportType">Type of the export.</param>
		/// <param name="expirationDate">The expiration date.</param>
		private void DisableIfExpired(ref bool exportType, DateTime expirationDate)
		{
			// The check is strictly later than midnight of the expiration date, the same rule as
			// the general check. It can only clear a flag, never set one.
			if (DateTime.Now.CompareTo(expirationDate) > 0)
			{
				exportType = false;
			}
		}


		/// <summary>
		/// Checks the signature.
		/// </summary>
		/// <returns></returns>
		/// <exception cref="System.Exception">Wrong Licence file.</exception>
		public bool CheckSignature()
		{
			//Get the modulus and exponent of the public key
			string publicOnlyKeyFile = "	<RSAKeyValue>\r\n" +
									   "										<Modulus>znY7qiglkaU3cr1Fi+2kuZNc5mTPTMNwJ5lOCAexpyF79mae+GXU3lM8vgoSGFkTlwT/sNfCBewih8E6pREwur3kElOj7W1F8jwirRvL4cdPFoQW4oEr7G36Te0okPv8+nTS++XoZoykzizgm8s+tmpoe4FG7galdAiWhQZ1SeM=</Modulus>\r\n" +
									   "										<Exponent>AQAB</Exponent>\r\n" +
									   "									</RSAKeyValue>";
			// The embedded public key is passed in explicitly, so verification uses this key and
			// not any key info the file carries.
			RSA Key = RSA.Create();
			Key.FromXmlString(publicOnlyKeyFile);

			// Check the signature
			bool result = false;

			// Without a loaded signature the result stays false, which leads to the exception
			// below.
			if (signedXml != null)
			{
				result = signedXml.CheckSignature(Key);
			}
			else
			{
				result = false;
			}

			// raise an exception if the signature couldn't be verified
			if (!result)
			{
				throw new Exception("Wrong Licence file.");
			}

			// This can only return true. Every failed check throws instead.
			return result;
		}


		/// <summary>
		/// Creating a Licence xml file is not available; this always throws.
		/// </summary>
		/// <param name="xmlFileName">Full file name of the file.</param>
		/// <param name="licenceType">Type of the licence.</param>
		/// <param name="company">The company.</param>
		/// <param name="street">The street.</param>
		/// <param name="plz">The zip code.</param>
		/// <param name="city">The city.</param>
		/// <param name="email">The email.</param>
		/// <param name="enableSWIFT">if set to <c>true</c> [enable SWIFT].</param>
		/// <param name="enableEFT">if set to <c>true</c> [enable EFT].</param>
		/// <param name="enableEditRule">if set to <c>true</c> [enable edit rule].</param>
		/// <param name="enableEditAccount">if set to <c>true</c> [enable edit account].</param>
		/// <param name="enableEasyWizard">if set to <c>true</c> [enable easy wizard].</param>
		/// <param name="supportedExportFormats">The supported export formats.</param>
		/// <exception cref="System.Exception">Not Available</exception>
		public void CreateLicence(string xmlFileName, string product, string licenceType, string company,
									string street, string plz, string city, string email, bool enableSWIFT, bool enableEFT,
									bool enableEditRule, bool enableEditAccount, bool enableEasyWizard, bool enableSaveExportedFiles,
									bool enableEDocs, bool enableDta, bool enableEbics, string supportedExportFormats, DateTime generalExpirationDate,
									int maxClients, bool enableESR, bool enableCSV, bool enableMRX2CSV, bool enableEPA2CSV, bool enableEVG2CSV, bool enableConnectivity, bool enableTemplates,
									bool enableCurrencies, bool enableDebitors, bool enableEFTBranchMigration, bool enableDatabaseVersion, bool enableDataImport, bool enableEFT2CSV, bool enableUserAdmin,
									bool enableAdunoEFT, bool enableCcvEFT, bool enableInnocardEFT,
		            		DateTime swiftExpirationDate, DateTime eftExpirationDate,
		            		DateTime esrExpirationDate, DateTime csvExpirationDate, DateTime mrx2csvExpirationDate, DateTime evg2csvExpirationDate,
		            		DateTime connectivityExpirationDate, DateTime templatesExpirationDate, DateTime currenciesExpirationDate, DateTime debitorsExpirationDate, DateTime dataImportExpirationDate, DateTime eft2csvExpirationDate, DateTime userAdminExpirationDate,
		            		DateTime eftAdunoExpirationDate, DateTime eftCcvExpirationDate, DateTime eftInnocardExpirationDate) {

			throw new Exception("Not Available");
		}

		/// <summary>
		/// Creates a RSA xml file and writes it to the file system.
		/// </summary>
		/// <param name="xmlRSAKeyFileName">Name of the XML RSA key file.</param>
		public static void CreateRSAXMLFile(string xmlRSAKeyFileName)
		{
			// The private key file's name is the given name plus "_private", and the public one
			// adds "_public". Example: "key" gives "key_private" and "key_public".
			RSA rsaKey = RSA.Create();

			// Create StreamWriter to write the private and public keys
			StreamWriter writer_privateKey = new StreamWriter(xmlRSAKeyFileName + "_private");
			// Passing true writes the private parameters as well. This file is the one needed to
			// sign licences.
			writer_privateKey.Write(rsaKey.ToXmlString(true));
			writer_privateKey.Flush();
			writer_privateKey.Close();

			StreamWriter writer_publicKey = new StreamWriter(xmlRSAKeyFileName + "_public");
			// Passing false writes only modulus and exponent, the same RSAKeyValue layout embedded
			// in CheckSignature.
			writer_publicKey.Write(rsaKey.ToXmlString(false));
			writer_publicKey.Flush();
			writer_publicKey.Close();
		}
		#endregion




		#region Properties
		/// <summary>
		/// Gets the licence id.
		/// </summary>
		/// <value>
		/// The licence id.
		/// </value>
		public string LicenceId
		{
			get { return licenceId; }
		}

		/// <summary>
		/// Gets the product.
		/// </summary>
		/// <value>
		/// The product.
		/// </value>
		public string Product
		{
			get { return product; }
		}

		/// <summary>
		/// Gets the type of the licence.
		/// </summary>
		/// <value>
		/// The type of the licence.
		/// </value>
		public string LicenceType
		{
			get { return licenceType; }
		}

		/// <summary>
		/// Gets the company.
		/// </summary>
		/// <value>
		/// The company.
		/// </value>
		public string Company
		{
			get { return company; }
		}

		/// <summary>
		/// Gets the street.
		/// </summary>
		/// <value>
		/// The street.
		/// </value>
		public string Street
		{
			get { return street; }
		}

		/// <summary>
		/// Gets the zip code.
		/// </summary>
		/// <value>
		/// The zip code.
		/// </value>
		public string Plz
		{
			get { return plz; }
		}

		/// <summary>
		/// Gets the city.
		/// </summary>
		/// <value>
		/// The city.
		/// </value>
		public string City
		{
			get { return city; }
		}

		/// <summary>
		/// Gets the e-mail.
		/// </summary>
		/// <value>
		/// The e-mail.
		/// </value>
		public string Email
		{
			get { return email; }
		}

		/// <summary>
		/// Gets a value indicating whether SWIFT format is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable SWIFT]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableSWIFT
		{
			get { return enableSWIFT; }
		}

		/// <summary>
		/// Gets a value indicating whether EFT format is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable EFT]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEFT
		{
			// This is true when any EFT provider is licensed, so it stays true even if the plain
			// EFT flag expired while a provider flag is still on.
			get { return enableEFT | enableAdunoEFT |
					enableCcvEFT | enableInnocardEFT; }
		}

		/// <summary>Gets a value indicating whether SIX-Topas-EFT format is enabled.</summary>
		/// <value>
		/// <c>true</c> if the SIX-Topas-EFT format is enabled; otherwise, <c>false</c>.
		/// </value>
		public bool EnableSIXTopasEFT
		{
			// This returns only the plain EFT flag, unlike EnableEFT.
			get { return enableEFT; }
		}

		/// <summary>
		/// Gets a value indicating whether EFT Aduno is enabled.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if EFT Aduno is enabled; otherwise, <c>false</c>.
		/// </value>
		public bool EnableAdunoEFT
		{
			get { return enableAdunoEFT; }
		}

		/// <summary>
		/// Gets a value indicating whether EFT Ccv is enabled.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if EFT Ccv is enabled; otherwise, <c>false</c>.
		/// </value>
		public bool EnableCcvEFT
		{
			get { return enableCcvEFT; }
		}

		/// <summary>
		/// Gets a value indicating whether EFT Innocard is enabled.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if EFT Innocard is enabled; otherwise, <c>false</c>.
		/// </value>
		public bool EnableInnocardEFT
		{
			get { return enableInnocardEFT; }
		}

		/// <summary>
		/// Gets a value indicating whether EFT Coop is enabled.
		/// </summary>
		/// <value>
		/// 	<c>true</c> if EFT Coop is enabled; otherwise, <c>false</c>.
		/// </value>
		public bool EnableCoopEFT
		{
			get { return enableCoopEFT; }
		}

		/// <summary>
		/// Gets a value indicating whether ESR format is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable ESR]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableESR
		{
			get { return enableESR; }
		}

		/// <summary>
		/// Gets a value indicating whether CSV exports are enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable CSV]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableCSV
		{
			get { return enableCSV; }
		}

		/// <summary>
		/// Gets a value indicating whether MRX 2 CSV format is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable MRX2CSV]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableMRX2CSV
		{
			get { return enableMRX2CSV; }
		}

		/// <summary>
		/// Gets a value indicating whether EPA 2 CSV format is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable EPA2CSV]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEPA2CSV
		{
			get { return enableEPA2CSV; }
		}

		/// <summary>
		/// Gets a value indicating whether EVG 2 CSV format is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable EVG2CSV]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEVG2CSV
		{
			get { return enableEVG2CSV; }
		}
        
		/// <summary>
		/// Gets a value indicating whether import and export of swift protocol messages to protocols is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable connectivity]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableConnectivity
		{
			get { return enableConnectivity; }
		}

		/// <summary>
		/// Gets a value indicating whether templates are enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if templates are enabled; otherwise, <c>false</c>.
		/// </value>
		public bool EnableTemplates
		{
			get { return enableTemplates; }
		}

		/// <summary>
		/// Gets a value indicating whether currencies are enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if currencies are enabled; otherwise, <c>false</c>.
		/// </value>
		public bool EnableCurrencies
		{
			get { return enableCurrencies; }
		}

		/// <summary>
		/// Gets a value indicating whether debitors are enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if debitors are enabled; otherwise, <c>false</c>.
		/// </value>
		public bool EnableDebitors
		{
			get { return enableDebitors; }
		}

		/// <summary>
		/// Gets a value indicating whether data imports are enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if data import is enabled; otherwise, <c>false</c>.
		/// </value>
		public bool EnableDataImport
		{
			get { return enableDataImport; }
		}
		
		/// <summary>
		/// Gets a value indicating whether EFT to CSV export is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable EFT2 CSV]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEFT2CSV
		{
			get { return enableEFT2CSV; }
		}

		/// <summary>
		/// Gets a value indicating whether User Administration is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable UserAdmin]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableUserAdmin
		{
			get { return enableUserAdmin; }
		}

		/// <summary>
		/// Gets a value indicating whether edit rule is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable edit rule]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEditRule
		{
			get { return enableEditRule; }
		}

		/// <summary>
		/// Gets a value indicating whether edit account is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable edit account]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEditAccount
		{
			get { return enableEditAccount; }
		}

		/// <summary>
		/// Gets a value indicating whether easy wizard is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable easy wizard]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEasyWizard
		{
			get { return enableEasyWizard; }
		}

		/// <summary>
		/// Gets a value indicating whether the EFT branch-codes migration is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable EFT branch migration]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEFTBranchMigration
		{
			get { return enableEFTBranchMigration; }
		}

		/// <summary>
		/// Gets a value indicating whether to show the database version in the about box and licence info.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable database version]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableDatabaseVersion
		{
			get { return enableDatabaseVersion; }
		}

		/// <summary>
		/// Gets a value indicating whether saving exported files is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable save exported files]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableSaveExportedFiles
		{
			get { return enableSaveExportedFiles; }
		}

		/// <summary>
		/// Gets a value indicating whether the E-Docs feature is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable e-docs]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEDocs
		{
			get { return enableEDocs; }
		}

		/// <summary>
		/// Gets a value indicating whether the DTA feature is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable dta]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableDta
		{
			get { return enableDta; }
		}

		/// <summary>
		/// Gets a value indicating whether the Ebics feature is enabled.
		/// </summary>
		/// <value>
		/// <c>true</c> if [enable ebics]; otherwise, <c>false</c>.
		/// </value>
		public bool EnableEbics
		{
			get { return enableEbics; }
		}

		/// <summary>
		/// Gets the supported export formats.
		/// </summary>
		/// <value>
		/// The supported export formats.
		/// </value>
		public string SupportedExportFormats
		{
			get { return supportedExportFormats; }
		}

		/// <summary>
		/// Gets the maximum number of clients.
		/// </summary>
		/// <value>
		/// The maximum number of clients.
		/// </value>
		public int MaxClients
		{
			get { return maxClients; }
		}

		/// <summary>
		/// Gets the creation date.
		/// </summary>
		/// <value>
		/// The creation date.
		/// </value>
		public DateTime CreationDate
		{
			get { return creationDate; }
		}

		/// <summary>
		/// Gets the expiration date.
		/// </summary>
		/// <value>
		/// The expiration date.
		/// </value>
		public DateTime GeneralExpirationDate
		{
			get { return generalExpirationDate; }
		}

		/// <summary>
		/// Gets the SWIFT expiration date.
		/// </summary>
		/// <value>
		/// The expiration date for SWIFTs.
		/// </value>
		public DateTime SWIFTExpirationDate
		{
			get { return swiftExpirationDate; }
		}

		/// <summary>
		/// Gets the EFT expiration date.
		/// </summary>
		/// <value>
		/// The expiration date for EFTs.
		/// </value>
		public DateTime EFTExpirationDate
		{
			get { return eftExpirationDate; }
		}

		/// <summary>
		/// Gets the EFT aduno expiration date.
		/// </summary>
		/// <value>
		/// The expiration date for EFTs from Aduno.
		/// </value>
		public DateTime AdunoEFTExpirationDate
		{
			get { return eftAdunoExpirationDate; }
		}

		/// <summary>
		/// Gets the EFT Ccv expiration date.
		/// </summary>
		/// <value>
		/// The expiration date for EFTs from Ccv.
		/// </value>
		public DateTime CcvEFTExpirationDate
		{
			get { return eftCcvExpirationDate; }
		}

		/// <summary>
		/// Gets the EFT Innocard expiration date.
		/// </summary>
		/// <value>
		/// The expiration date for EFTs from Innocard.
		/// </value>
		public DateTime InnocardEFTExpirationDate
		{
			get { return eftInnocardExpirationDate; }
		}

		/// <summary>
		/// Gets the ESR expiration date.
		/// </summary>
		/// <value>
		/// The ESR expiration date.
		/// </value>
		public DateTime ESRExpirationDate
		{
			get { return esrExpirationDate; }
		}

		/// <summary>
		/// Gets the CSV expiration date.
		/// </summary>
		/// <value>
		/// The CSV expiration date.
		/// </value>
		public DateTime CSVExpirationDate
		{
			get { return csvExpirationDate; }
		}

		/// <summary>
		/// Gets the MRX2 CSV expiration date.
		/// </summary>
		/// <value>
		/// The MRX2 CSV expiration date.
		/// </value>
		public DateTime MRX2CSVExpirationDate
		{
			get { return mrx2csvExpirationDate; }
		}

		/// <summary>
		/// Gets the EVG 2 CSV expiration date.
		/// </summary>
		/// <value>
		/// The EVG 2 CSV expiration date.
		/// </value>
		public DateTime EVG2CSVExpirationDate
		{
			get { return evg2csvExpirationDate; }
		}

		/// <summary>
		/// Gets the Connectivity expiration date.
		/// </summary>
		/// <value>
		/// The Connectivity expiration date.
		/// </value>
		public DateTime ConnectivityExpirationDate
		{
			get { return connectivityExpirationDate; }
		}

		/// <summary>
		/// Gets the Templates expiration date.
		/// </summary>
		/// <value>
		/// The Templates expiration date.
		/// </value>
		public DateTime TemplatesExpirationDate
		{
			get { return templatesExpirationDate; }
		}

		/// <summary>
		/// Gets the Currencies expiration date.
		/// </summary>
		/// <value>
		/// The Currencies expiration date.
		/// </value>
		public DateTime CurrenciesExpirationDate
		{
			get { return currenciesExpirationDate; }
		}

		/// <summary>
		/// Gets the Debitors expiration date.
		/// </summary>
		/// <value>
		/// The Debitors expiration date.
		/// </value>
		public DateTime DebitorsExpirationDate
		{
			get { return debitorsExpirationDate; }
		}

		/// <summary>
		/// Gets the Data Import expiration date.
		/// </summary>
		/// <value>
		/// The Data Import expiration date.
		/// </value>
		public DateTime DataImportExpirationDate
		{
			get { return dataImportExpirationDate; }
		}
		
		/// <summary>
		/// Gets the EFT 2 CSV expiration date.
		/// </summary>
		/// <value>
		/// The EFT 2 CSV expiration date.
		/// </value>
		public DateTime EFT2CSVExpirationDate
		{
			get { return eft2csvExpirationDate; }
		}

		/// <summary>
		/// Gets the User Administration expiration date.
		/// </summary>
		/// <value>
		/// The User Administration expiration date.
		/// </value>
		public DateTime UserAdminExpirationDate
		{
			get { return userAdminExpirationDate; }
		}
		#endregion
	}
}
