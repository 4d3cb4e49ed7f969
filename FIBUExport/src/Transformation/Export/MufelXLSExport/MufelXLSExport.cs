/*
 * Writes the bookings into two copies of Excel template workbooks through OleDb UPDATE statements:
 * one workbook for lines where the booking or its detail booking needs VAT, one for all other
 * lines. run copies both templates next to the target filename, opens a connection to each copy
 * and, for every detail booking of every non-ignored booking, writes a pair of opposite lines
 * through writeMUFELRow, keeping separate row and booking counters per workbook. If anything
 * fails, it closes both connections, deletes only the copies it made and rethrows.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;
using System.Data.OleDb;
using System.Configuration;

using FIBUExport.Configuration;
using FIBUExport.Common;
using FIBUExport.Resources;

namespace FIBUExport.Transformation.Export.MufelXLSExport
{
	/// <summary>
	/// Export to the Mufel XLS journal loader.
	/// </summary>
	/// 
	[ExportInfo(true, "Mufel XLS", "0748C179-DC7F-4fc9-91AC-31720C519F72", ".xls", ExportGroup.Mufel, VATExportType.Single),
	MandatoryElements(1, "S231"),
	FreeElements(2, 9),
	ExportSpeciality()]
	public class MufelXLSExport : Export
	{


		/// <summary>
		/// Derived export paths, set in run and read again in its catch block to delete the copies.
		/// </summary>
		private FileInfo exportFileTaxGenerated;
		private FileInfo exportFileNoTax;

		/// <summary>
		/// Constructor.
		/// </summary>
		public MufelXLSExport()
		{
		}

		/// <summary>
		/// Runs the transformation to MufelXLS-Export.
		/// </summary>
		/// <param name="filename">The target filename.</param>
		/// <param name="resultMessages">Result information object.</param>
		public override void run(string filename, bool saveFile, List<MessageObject> resultMessages)
		{
			
			// Declared outside the try so the catch and finally blocks can reach them; the two
			// flags record which template copies this run has made.
			string exportConnTaxGenerated = string.Empty;
			string exportConnNoTax = string.Empty;
			OleDbConnection exportConTaxGen = null;
			OleDbConnection exportConNoTax = null;
			bool copiedTaxGenerated = false;
			bool copiedNoTax = false;

			try
			{
				string exportTemplateFileTaxGenerated = FibuSyncConfiguration.Instance.Settings.MufelExportSettings.PathMufelFileTaxGenerated;
				string exportTemplateFileNoTax = FibuSyncConfiguration.Instance.Settings.MufelExportSettings.PathMufelFileNoTax;

				// Example: filename C:\out\journal.xls gives C:\out\journal_TaxGenerated.xls here
				// and C:\out\journal_NoTax.xls below.
				exportFileTaxGenerated = new FileInfo(filename);
				exportFileTaxGenerated = new FileInfo(Path.Combine(exportFileTaxGenerated.DirectoryName, string.Format("{0}_TaxGenerated{1}", Path.GetFileNameWithoutExtension(exportFileTaxGenerated.Name), Path.GetExtension(exportFileTaxGenerated.Name))));

				exportFileNoTax = new FileInfo(filename);
				exportFileNoTax = new FileInfo(Path.Combine(exportFileNoTax.DirectoryName, string.Format("{0}_NoTax{1}", Path.GetFileNameWithoutExtension(exportFileNoTax.Name), Path.GetExtension(exportFileNoTax.Name))));

				FileInfo templateFileInfoTaxGenerated = new FileInfo(exportTemplateFileTaxGenerated);
				FileInfo templateFileInfoNoTax = new FileInfo(exportTemplateFileNoTax);

				// Both templates are checked before either is copied, so a missing template leaves
				// no partial copy behind.
				if (!templateFileInfoTaxGenerated.Exists)
				{
					throw new FileNotFoundException(string.Format("Mufel Export File '{0}' not found. Please adjust the settings.", templateFileInfoTaxGenerated.FullName));
				}

				if (!templateFileInfoNoTax.Exists)
				{
					throw new FileNotFoundException(string.Format("Mufel Export File '{0}' not found. Please adjust the settings.", templateFileInfoNoTax.FullName));
				}


				// Each flag is set only after its copy succeeds; copyFileToExportFolder does not
				// overwrite, so an existing export file makes the run fail, and because the flag
				// stays false that existing file is not deleted.
				copyFileToExportFolder(templateFileInfoTaxGenerated, exportFileTaxGenerated);
				copiedTaxGenerated = true;
				copyFileToExportFolder(templateFileInfoNoTax, exportFileNoTax);
				copiedNoTax = true;

				//Create connection
				try
				{
					// The configured connection string has a {0} placeholder that receives the
					// full path of the copied workbook.
					string strConnection = ConfigurationManager.AppSettings["OleDbConnectionString"];
					exportConnTaxGenerated = string.Format(strConnection, exportFileTaxGenerated.FullName);
					exportConnNoTax = string.Format(strConnection, exportFileNoTax.FullName);

					exportConTaxGen = new OleDbConnection(exportConnTaxGenerated);
					exportConTaxGen.Open();

					exportConNoTax = new OleDbConnection(exportConnNoTax);
					exportConNoTax.Open();
				}
				catch (Exception ex)
				{
					// The original error goes into the message text, not InnerException, together
					// with both connection strings.
					throw new Exception(string.Format("Error during connection process to provider {0}, {1}. Error message: {2}",
													 exportConnTaxGenerated, exportConnNoTax, ex.ToString()));
				}

				// Row numbers are offsets added to the configured start rows in writeMUFELRow;
				// booking numbers become the proposed document number and are counted separately
				// per workbook.
				int rowNumberTaxGenerated = 1;
				int bookingNumberTaxGenerated = 1;

				int rowNumberNoTax = 1;
				int bookingNumberNoTax = 1;				

				// The limit is checked against all bookings, ignored ones included, and before
				// anything is written.
				if (strategy.Bookings.Count > FibuSyncConfiguration.Instance.Settings.MufelExportSettings.NumberOfRows)
				{
					throw new NotSupportedException(string.Format("More than {0} bookings per run are not supported.", FibuSyncConfiguration.Instance.Settings.MufelExportSettings.NumberOfRows));
				}

				foreach (Booking booking in strategy.Bookings)
				{
					if (booking.Ignore == false)
					{
						ExportHelper.SanityChecks(booking, this);

						foreach (DetailBooking detailBooking in booking.DetailBookings)
						{

							// A negative detail amount flips the booking's side. Example: booking
							// Debit with detail amount -500 gives Credit, so the booking accounts
							// are credited and the detail accounts debited; writeMUFELRow later
							// drops the sign.
							DCFlagType dcFlag;
							
							if (booking.DCFlag == DCFlagType.Debit)
							{
								if (detailBooking.Amount >= 0)
								{
									dcFlag = DCFlagType.Debit;
								}
								else
								{
									dcFlag = DCFlagType.Credit;
								}
							}
							else
							{
								if (detailBooking.Amount >= 0)
								{
									dcFlag = DCFlagType.Credit;
								}
								else
								{
									dcFlag = DCFlagType.Debit;
								}
							}
                            
							// The VAT workbook gets three rows per detail booking: a document
							// header row with ZSYST/ZTAX, amount 0 and line type S, then the two A
							// lines, so its row counter moves by three and its booking number by
							// one.
							if (booking.VATRequired || detailBooking.VATRequired)
							{
                                //Write first document header
                                writeMUFELRow(exportConTaxGen, rowNumberTaxGenerated, DCFlagType.Credit, "XABRANT", bookingNumberTaxGenerated, booking.BookingDate, "ZSYST", "ZTAX", string.Empty, string.Empty, string.Empty, booking.Element1.Currency.ToString(), 0, "S", string.Empty, string.Empty, string.Empty);
                                rowNumberTaxGenerated++;

	                            //Write first booking line according user settings
				                writeMUFELRow(exportConTaxGen, rowNumberTaxGenerated, dcFlag, "XABRANT", bookingNumberTaxGenerated, booking.BookingDate, booking.Element1.AccountNo, booking.Element2, booking.Element3, booking.Element4, booking.Element5, booking.Element1.Currency.ToString(), detailBooking.Amount, "A", booking.VATRequired ? booking.VATCode.Code : string.Empty, booking.VATRequired ? "I" : string.Empty, detailBooking.BookingText);
				                rowNumberTaxGenerated++;

	                            //Write second booking line according user settings, oposite first booking line.
				                writeMUFELRow(exportConTaxGen, rowNumberTaxGenerated, (dcFlag == DCFlagType.Debit ? DCFlagType.Credit : DCFlagType.Debit), "XABRANT", bookingNumberTaxGenerated, booking.BookingDate, detailBooking.Element1.AccountNo, detailBooking.Element2, detailBooking.Element3, detailBooking.Element4, detailBooking.Element5, detailBooking.Element1.Currency.ToString(), detailBooking.Amount, "A", detailBooking.VATRequired ? detailBooking.VATCode.Code : string.Empty, detailBooking.VATRequired ? "I" : string.Empty, detailBooking.BookingText);
				                rowNumberTaxGenerated++;
								bookingNumberTaxGenerated++;
							}
							else
							{
	                            //Write first booking line according user settings, no use VATRequired element.
				                writeMUFELRow(exportConNoTax, rowNumberNoTax, dcFlag, "XABRANTTN", bookingNumberNoTax, booking.BookingDate, booking.Element1.AccountNo, booking.Element2, booking.Element3, booking.Element4, booking.Element5, booking.Element1.Currency.ToString(), detailBooking.Amount, "A", booking.VATRequired ? booking.VATCode.Code : string.Empty, booking.VATRequired ? "I" : string.Empty, detailBooking.BookingText);
				                // The workbook without VAT gets only the two A lines per detail
				                // booking, under document code XABRANTTN and with no header row.
				                rowNumberNoTax++;

	                            //Write second booking line according user settings, oposite first booking line.
								writeMUFELRow(exportConNoTax, rowNumberNoTax, (dcFlag == DCFlagType.Debit ? DCFlagType.Credit : DCFlagType.Debit), "XABRANTTN", bookingNumberNoTax, booking.BookingDate, detailBooking.Element1.AccountNo, detailBooking.Element2, detailBooking.Element3, detailBooking.Element4, detailBooking.Element5, detailBooking.Element1.Currency.ToString(), detailBooking.Amount, "A", detailBooking.VATRequired ? detailBooking.VATCode.Code : string.Empty, detailBooking.VATRequired ? "I" : string.Empty, detailBooking.BookingText);
                                rowNumberNoTax++;
								bookingNumberNoTax++;
							}



							// Added once per detail booking, so a compound booking with three
							// detail bookings yields three messages, each repeating the booking's
							// detail count and total amount.
							StringBuilder sb = new StringBuilder();
							sb.Append(Resource.GetString("S133") + ": ");
							sb.Append(string.Format("{0,-18} ", (booking.Posting == PostingType.Compound ? Resource.GetString("S770") : Resource.GetString("S769"))));
							sb.Append(", " + string.Format(Resource.GetString("S767"), booking.DetailBookings.Count));
							sb.Append(", " + string.Format(Resource.GetString("S768"), booking.FormattedAmount));
							resultMessages.Add(new InfoMessage(Classification.INFORMATION, Resource.GetString("S043"), sb.ToString()));
						}
					}
				}

			}
			catch
			{
				//Close and Dispose
				try
				{
					// Either connection may still be null if the failure came before it opened.
					exportConTaxGen?.Close();
					exportConNoTax?.Close();

					// Deletes only the copies this run made in the export folder; the templates and
					// an earlier export with the same name stay untouched.
					if (copiedTaxGenerated)
					{
						File.Delete(exportFileTaxGenerated.FullName);
					}
					if (copiedNoTax)
					{
						File.Delete(exportFileNoTax.FullName);
					}
				}
				catch {}

				// Cleanup errors are swallowed so that the original exception is rethrown
				// unchanged.
				throw;
			}
			finally
			{
				//Close and Dispose
				try
				{
					// Also runs after a successful run, where it is the only place the workbooks
					// are closed; any error from closing, including on a null connection, is
					// swallowed.
					exportConTaxGen.Close();
					exportConNoTax.Close();
				}
				catch { }
			}



		}



		/// <summary>
		/// Updates one sheet range of the Multiflexible Journal Loader sheet. Example: header
		/// StartColumn A with StartRow 10 and excelPosition 3 gives A13; the end cell is built the
		/// same way.
		/// </summary>
		private void writeMUFELRow(OleDbConnection connection, int excelPosition, DCFlagType dcFlag, string documentCode, int bookingNumber, DateTime bookingDate, string element1, string element2, string element3, string element4, string element5, string currency, long amount, string lineType, string taxCode, string ie, string lineDescription)
		{
			//Capture range from the Excel file column and row for Header capture.
			string startHeaderCoordinates = FIBUExport.Configuration.FibuSyncConfiguration.Instance.Settings.MufelExportSettings.CoordinatesHeader.StartColumn + (FIBUExport.Configuration.FibuSyncConfiguration.Instance.Settings.MufelExportSettings.CoordinatesHeader.StartRow + excelPosition).ToString();
			string endHeaderCoordinates = FIBUExport.Configuration.FibuSyncConfiguration.Instance.Settings.MufelExportSettings.CoordinatesHeader.EndColumn + (FIBUExport.Configuration.FibuSyncConfiguration.Instance.Settings.MufelExportSettings.CoordinatesHeader.EndRow + excelPosition).ToString();

			//Export Cell header
			string exportDocumentHeader = string.Format("UPDATE [Multiflexible Journal Loader${0}:{1}] SET ", startHeaderCoordinates, endHeaderCoordinates);

			string sqlDoc = string.Empty;

			string documentHeader = string.Format("F3=@CompanyCode, \r\n" +
					 "F5=@DocumentCode, \r\n" +
                     "F6=@ProposedNumber, \r\n" +
                     "F7=@Year, \r\n" +
					 "F8=@Period, \r\n" +											 
					 "F9=@DocumentDate, \r\n" +
					 "F10=DocHdrDescription, \r\n" +
					 "F11=@Element1, \r\n" +
					 "F12=@Element2, \r\n" +
					 "F13=@Element3, \r\n" +
					 "F14=@Element4, \r\n" +
					 "F15=@Element5, \r\n" +
                     "F20=@Currency, \r\n" +
					 "F23=@LineType,\r\n" +
					 "F24=@IE,\r\n" +
					 "F25=@TaxCode,\r\n" +
					 "F36=@LineDescription,");

			// The amount goes into F21 for debit or F22 for credit; the other column is left
			// unchanged from the template.
			if (dcFlag == DCFlagType.Debit)
			{
				sqlDoc = exportDocumentHeader + documentHeader + "F21=@DebitCredit";

			}
			else
			{
				sqlDoc = exportDocumentHeader + documentHeader + "F22=@DebitCredit";
			}


			OleDbCommand cmdDoc = new OleDbCommand(sqlDoc, connection);
			cmdDoc.Parameters.AddWithValue("CompanyCode", "4410");
			cmdDoc.Parameters.AddWithValue("DocumentCode", documentCode);
			cmdDoc.Parameters.AddWithValue("ProposedNumber", bookingNumber);
			// Year and period are both taken from the business year pool for the booking date.
			cmdDoc.Parameters.AddWithValue("Year", FibuSyncConfiguration.Instance.BusinessYearPool.GetBusinessYearIdentifier(bookingDate));
			cmdDoc.Parameters.AddWithValue("Period", FibuSyncConfiguration.Instance.BusinessYearPool.GetBusinessYearMonth(bookingDate).ToString());
			cmdDoc.Parameters.AddWithValue("DocumentDate", bookingDate.ToString("dd.MM.yyyy"));
			cmdDoc.Parameters.AddWithValue("DocHdrDescription", "FibuSync" + bookingNumber);
			cmdDoc.Parameters.AddWithValue("Element1", element1);
			cmdDoc.Parameters.AddWithValue("Element2", element2);
			cmdDoc.Parameters.AddWithValue("Element3", element3);
			cmdDoc.Parameters.AddWithValue("Element4", element4);
			cmdDoc.Parameters.AddWithValue("Element5", element5);
			cmdDoc.Parameters.AddWithValue("Currency", currency);
			cmdDoc.Parameters.AddWithValue("LineType", lineType);
			cmdDoc.Parameters.AddWithValue("IE", ie);
			cmdDoc.Parameters.AddWithValue("TaxCode", taxCode);
			cmdDoc.Parameters.AddWithValue("LineDescription", lineDescription);		
	
			// Amounts arrive as a long in hundredths: -12345 becomes 123.45. The sign is dropped
			// because the side is carried by the choice of F21 or F22.
			cmdDoc.Parameters.AddWithValue("DebitCredit", (decimal.Divide(Math.Abs(amount), 100)));			
			
			
			cmdDoc.ExecuteNonQuery();
			cmdDoc.Dispose();






		}

		/// <summary>
		/// File.Copy without the overwrite flag throws if the export file already exists; the
		/// rethrown Exception keeps only the message, not the original type or stack trace.
		/// </summary>
		private void copyFileToExportFolder(FileInfo sourceFile, FileInfo exportFile)
		{
			try
			{
				File.Copy(sourceFile.FullName, exportFile.FullName);
			}
			catch (Exception ex)
			{
				throw new Exception(ex.Message);
			}
		}


	}
}
