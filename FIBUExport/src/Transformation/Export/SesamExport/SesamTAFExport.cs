/*
 * Exports bookings as a TAF text file. It first builds an XML tree and then turns it into brace
 * blocks with an embedded XSLT stylesheet. run rebuilds the shared document on each call with a
 * config node holding the separator text, a sys node with the Sys header, and a data node with one
 * Blg element for each booking that is not ignored. createPosting opens the Blg and its source Bk
 * line on the first detail booking and reuses the last Blg for the others, while
 * createDetailPosting adds one counter Bk for each detail. Cost-center and VAT lines are cloned
 * from the Bk they belong to and linked back to it through 1-based index attributes.
 */
using FIBUExport.Common;
using FIBUExport.Configuration;
using VATCodeFolder = FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Resources;
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml;
using System.Xml.Xsl;
using System.Xml.XPath;
using System.Text;

namespace FIBUExport.Transformation.Export.SesamExport
{
	/// <summary>
	/// Exports the bookings as Sesam / Topal TAF file
	/// </summary>

	[ExportInfo(true, "Sesam / Topal TAF", "12B626BD-D039-456c-85BE-17E736CDB827",
	".taf", ExportGroup.Sage, VATExportType.Dual)]
	[MandatoryElements(1, "S231")]
	[OptionalElements(2, "S232")]
	[ExportSpeciality(
		ExpSpecType.FCurrRateRequired,
		ExpSpecType.VATAccountRequired)]

	public class SesamTAFExport : Export
	{

		#region Cats

		private const string SYS_CHARS = "ANSI";
		private const string SYS_MTYPE = "1";
		/// <summary>
		/// The date pattern announced in the Sys header is also used for every Date attribute, so
		/// the two always agree.
		/// </summary>
		private const string SYS_FMTD = "dd.MM.yy";

		#endregion

		#region Private Vars

		/// <summary>
		/// A single document is reused across runs and is cleared at the start of run.
		/// </summary>
		private XmlDocument doc;
		/// <summary>
		/// This is set from the booking while its first detail is processed, and is then read for
		/// that booking's later details and VAT lines to decide whether FW amounts are written.
		/// </summary>
		private string currency;

		/// <summary>
		/// The stylesheet turns each child of sys and data into a brace block: the element name, then every
		/// attribute as "name = value", separated by the Whitespace text from config, with child
		/// elements nested inside the same braces.
		/// </summary>
		private string xsltString = @"	<xsl:stylesheet xmlns:xsl='http://www.w3.org/1999/XSL/Transform' version='1.0'>
<xsl:template match='root'>
		<xsl:apply-templates select='/root/sys/* | /root/data/*'/>
</xsl:template>
<xsl:template match='*'>
{<xsl:value-of select = 'name()'/><xsl:value-of select='/root/config/Whitespace/.' /><xsl:for-each select = '@*'><xsl:value-of select = 'name()'/> = <xsl:value-of select = '.'/><xsl:value-of select='/root/config/Whitespace/.' /></xsl:for-each>
	<xsl:apply-templates select = '*'/>
}
	</xsl:template>
</xsl:stylesheet>";

		#endregion

		#region Constructors

		/// <summary>
		/// Constructor for that class
		/// </summary>
		public SesamTAFExport()
		{
			// Every element is created from this document, because XmlDocument only accepts nodes
			// it created itself.
			doc = new XmlDocument();
		}

		#endregion

		#region Export-Methods

		public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
		{
			// Clearing the document drops the previous run's tree so that earlier bookings are not
			// exported again.
			doc.RemoveAll();
			doc.AppendChild(doc.CreateProcessingInstruction("xml", "version='1.0' encoding='utf-8'"));
			doc.AppendChild(doc.CreateElement("root"));
			XmlElement config = doc.CreateElement("config");
			XmlElement whiteSpace = doc.CreateElement("Whitespace");
			// The single space is the separator that the stylesheet places after the element name
			// and after each attribute. The config node itself is not output because the root
			// template selects only the children of sys and data.
			XmlNode whiteSpaceText = doc.CreateTextNode(" ");

			whiteSpace.AppendChild(whiteSpaceText);
			config.AppendChild(whiteSpace);
			doc.DocumentElement.AppendChild(config);

			XmlElement syselement = doc.CreateElement("sys");
			createSYSInfo(syselement);
			// The sys element comes before data, so the stylesheet writes its Sys header first,
			// ahead of the children of data.
			doc.DocumentElement.AppendChild(syselement);

			// All Blg elements are collected here, and the node is attached after the loop so that
			// it follows sys.
			XmlElement dataelement = doc.CreateElement("data");
			foreach (Booking booking in strategy.Bookings)
			{
				if (!booking.Ignore)
				{
					ExportHelper.SanityChecks(booking, this);
					foreach (DetailBooking detailBooking in booking.DetailBookings)
					{
						createPosting(dataelement, booking, detailBooking);
					}
					resultMessages.Add(ExportHelper.GetInfoMessage(booking));
				}
			}
			doc.DocumentElement.AppendChild(dataelement);

			if (saveFile)
			{
				xmlToTAF(doc, filename);
			}
		}


		/// <summary>
		/// The stylesheet is loaded from the embedded string on every call. For example, the Sys
		/// element comes out roughly as {Sys Chars = ANSI MType = 1 FmtD = dd.MM.yy }.
		/// </summary>
		private void xmlToTAF(XmlDocument doc, string fileName)
		{
			XslCompiledTransform xslt = new XslCompiledTransform();
			StringReader sr = new System.IO.StringReader(xsltString);

			xslt.Load(new XPathDocument(sr), null, null);
			XmlTextWriter xtw = new XmlTextWriter(fileName, System.Text.Encoding.Default);
			xtw.Formatting = System.Xml.Formatting.Indented;
			xslt.Transform(doc, xtw);
			xtw.Close();
		}

		#endregion

		#region Create Methods

		private void createSYSInfo(XmlNode parent)
		{
			XmlElement sys = doc.CreateElement("Sys");
			sys.SetAttribute("Chars", SYS_CHARS);
			sys.SetAttribute("MType", SYS_MTYPE);
			sys.SetAttribute("FmtD", SYS_FMTD);

			parent.AppendChild(sys);
		}

		#endregion // Create Methods

		#region Internal Methods

		/// <summary>
		/// Returns the 1-based position of posting among the children of parent, or 0 if it is not
		/// one of them. For example, the third child yields 3.
		/// </summary>
		private int GetIndexOfPosting(XmlNode parent, XmlElement posting)
		{
			int nodeCounter = 0;
			bool found = false;
			foreach (XmlElement node in parent)
			{
				nodeCounter++;
				if (node == posting)
				{
					found = true;
					break;
				}
			}
			if (!found)
				nodeCounter = 0;

			return nodeCounter;
		}

		/// <summary>
		/// The clone is deep, and the linking and tax attributes are removed. This keeps a
		/// cost-center or VAT line from inheriting CIdx, TIdx or tax values that belong to its
		/// source line.
		/// </summary>
		private XmlElement GetPostingClone(XmlElement posting)
		{
			XmlElement costCenterPosting = (XmlElement)posting.CloneNode(true);
			costCenterPosting.RemoveAttribute("CAcc");
			costCenterPosting.RemoveAttribute("CIdx");
			costCenterPosting.RemoveAttribute("TIdx");
			costCenterPosting.RemoveAttribute("TaxId");
			costCenterPosting.RemoveAttribute("ValTx");
			return costCenterPosting;
		}

		/// <summary>
		/// The cost-center line copies the posting, takes the cost center as its account and the
		/// real account as its counter account, and is marked with BType 1. The source's CIdx then
		/// holds its position, for example 2 when it directly follows a first Bk.
		/// </summary>
		private void applyCostCenterBooking(XmlNode parent, XmlElement posting, string costCenter, string account)
		{
			XmlElement costCenterPosting = GetPostingClone(posting);
			costCenterPosting.SetAttribute("AccId", costCenter);
			costCenterPosting.SetAttribute("CAcc", account);
			costCenterPosting.SetAttribute("BType", "1");

			parent.AppendChild(costCenterPosting);
			int ccIndex = GetIndexOfPosting(parent, costCenterPosting);
			if (ccIndex > 0)
			{
				posting.SetAttribute("CIdx", ccIndex.ToString());
			}
			else
			{
				throw new Exception("Internal error in TAF Sesam Export: CostBooking not found.");
			}
		}

		/// <summary>
		/// The VAT line is booked on the VAT code's account with BType 2 and the VAT amount. The
		/// source line receives TIdx, TaxId and ValTx. Because it is appended after any cost-center
		/// line, its index is one higher.
		/// </summary>
		private void applyVATBooking(XmlNode parent, XmlElement posting,
			VATCodeFolder.VATCode vatCode, long amountVAT, long amountVATExclusive, long fwAmountVAT)
		{
			XmlElement vatPosting = GetPostingClone(posting);
			vatPosting.SetAttribute("AccId", vatCode.AccountNo);
			vatPosting.SetAttribute("BType", "2");
			vatPosting.SetAttribute("ValNt", ExportHelper.FormatAmount(amountVAT));
			vatPosting.SetAttribute("Text2", SesamHelper.GetVATText2(vatCode, ExportHelper.ConvertAmount(amountVATExclusive)));

			if (Util.IsForeignCurrency(currency))
			{
				vatPosting.SetAttribute("ValFW", ExportHelper.FormatAmount(fwAmountVAT));
			}

			parent.AppendChild(vatPosting);
			int vatIndex = GetIndexOfPosting(parent, vatPosting);
			if (vatIndex > 0)
			{
				posting.SetAttribute("TIdx", vatIndex.ToString());
				posting.SetAttribute("TaxId", vatCode.Code);
				posting.SetAttribute("ValTx", ExportHelper.FormatAmount(amountVAT));
			}
			else
			{
				throw new Exception("Internal error in TAF Sesam Export: TaxBooking not found.");
			}
		}

		/// <summary>
		/// Set posting (simple or compound)
		/// </summary>
		private void createPosting(XmlNode parent, Booking booking, DetailBooking detailBooking)
		{
			XmlElement posting;
			XmlElement sourcePosting;

			//first booking
			if (detailBooking.Equals(booking.DetailBookings[0]))
			{
				// The first detail of a booking opens a new Blg. Later details rely on it being
				// the last child of data, so createPosting must be called for a booking's details
				// in order and without other bookings in between.
				posting = doc.CreateElement("Blg");
				posting.SetAttribute("MType", "2");

				// The voucher number attribute is left out when it is empty.
				if (booking.VoucherNumberString != "")
					posting.SetAttribute("BlgNr", booking.VoucherNumberString);
				posting.SetAttribute("Orig", "0");
				posting.SetAttribute("Date", booking.BookingDate.ToString(SYS_FMTD));

				//Bk-Element
				sourcePosting = doc.CreateElement("Bk");
				sourcePosting.SetAttribute("AccId", booking.Element1.AccountNo);
				sourcePosting.SetAttribute("Date", booking.BookingDate.ToString(SYS_FMTD));
				sourcePosting.SetAttribute("Type", booking.DCFlag == DCFlagType.Debet ? "0" : "1");
				long valNtAmount = SesamHelper.GetValNtAmount(booking, true);
				currency = booking.Currency;
				// This is where the shared currency is captured, before the FW check and before
				// any VAT line reads it.
				sourcePosting.SetAttribute("ValNt", ExportHelper.FormatAmount(valNtAmount));

				if (Util.IsForeignCurrency(currency))
				{
					long valFWAmount = SesamHelper.GetValNtAmount(booking, false);
					sourcePosting.SetAttribute("ValFW", ExportHelper.FormatAmount(valFWAmount));
				}

				if (booking.Posting == PostingType.Compound)
				{
					// Compound bookings use div as the counter account and a fixed resource text,
					// while simple bookings name the single detail's account and its text.
					sourcePosting.SetAttribute("CAcc", "div");
					sourcePosting.SetAttribute("Text", SesamHelper.FormatText(Resource.GetString("S770")));
				}
				else
				{
					sourcePosting.SetAttribute("CAcc", detailBooking.Element1.AccountNo);
					sourcePosting.SetAttribute("Text", SesamHelper.FormatText(detailBooking.BookingText));
				}

				posting.AppendChild(sourcePosting);

				if (booking.RequiresCostCenter)
				{
					applyCostCenterBooking(posting, sourcePosting, booking.Element2, booking.Element1.AccountNo);
				}

				if (booking.VATRequired)
				{
					applyVATBooking(posting, sourcePosting, booking.VATCode, booking.GetAmountVAT(true),
						booking.GetAmountVATExclusive(true), booking.GetAmountVAT(false));
				}
			}

			//not first booking
			else
			{
				//simple Posting is with AccId, compound Posting with div
				posting = (XmlElement)parent.LastChild;
				// The source Bk is the first child of the Blg, because it is appended before any
				// cost-center or VAT clone.
				sourcePosting = (XmlElement)posting.FirstChild;
			}
			createDetailPosting(posting, sourcePosting, detailBooking, booking);

			// For later details the Blg is already the last child, so appending it again only
			// moves it to the position it already has.
			parent.AppendChild(posting);
		}

		/// <summary>
		/// The counter line swaps the roles of the source line. It uses the detail's account, has
		/// the booking's account as counter account, and uses the opposite Type value. Its own
		/// cost-center and VAT lines follow it inside the same Blg.
		/// </summary>
		private void createDetailPosting(XmlNode parent, XmlElement sourcePosting, DetailBooking detailBooking, Booking booking)
		{
			XmlElement targetPosting = doc.CreateElement("Bk");

			targetPosting.SetAttribute("AccId", detailBooking.Element1.AccountNo);
			targetPosting.SetAttribute("CAcc", booking.Element1.AccountNo);
			targetPosting.SetAttribute("Date", detailBooking.BookingDate.ToString(SYS_FMTD));
			// Unlike the source line, which goes through SesamHelper.FormatText, the detail text
			// is simply wrapped in double quotes.
			targetPosting.SetAttribute("Text", "\"" + detailBooking.BookingText + "\"");
			targetPosting.SetAttribute("Type", booking.DCFlag == DCFlagType.Debet ? "1" : "0");

			long valNtAmount = SesamHelper.GetValNtAmount(booking, detailBooking, false, true);
			targetPosting.SetAttribute("ValNt", ExportHelper.FormatAmount(valNtAmount));

			if (Util.IsForeignCurrency(currency))
			{
				long valFWAmount = SesamHelper.GetValNtAmount(booking, detailBooking, false, false);
				targetPosting.SetAttribute("ValFW", ExportHelper.FormatAmount(valFWAmount));
			}

			parent.AppendChild(targetPosting);

			if (detailBooking.RequiresCostCenter)
			{
				applyCostCenterBooking(parent, targetPosting, detailBooking.Element2, detailBooking.Element1.AccountNo);
			}

			if (detailBooking.VATRequired)
			{
				applyVATBooking(parent, targetPosting, detailBooking.VATCode, detailBooking.GetAmountVAT(true),
					detailBooking.GetAmountVATExclusive(true), detailBooking.GetAmountVAT(false));
			}
		}

		#endregion // Internal Methods
	}

}
