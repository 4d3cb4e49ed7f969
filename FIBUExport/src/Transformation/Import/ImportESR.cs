using System.Collections;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Resources;
using FIBUExport.Transformation.Export;

namespace FIBUExport.Transformation.Import
{
	/// <summary>
	/// Production specific ESR import class.
	/// </summary>
	public class ImportESR: ImportStrategy
	{
		/// <summary>
		/// Empty constructor
		/// </summary>
		public ImportESR()
		{

		}
		#region constructor
		/// <summary>
		/// Constructor with arguments
		/// </summary>
		public ImportESR(ImportESRData import, FIBUExport.Configuration.Export.ESR.ESRBookingStructure bookingStructure)
		{
			this.import = import;
			this.bookingStructure = bookingStructure;
			fillData();
		}
		#endregion

		#region private methods
		/// <summary>
		/// Each record whose valuta date passes the activation check is matched to the first
		/// booking rule containing its branch. Records with no branch or no matching rule go to the
		/// unprocessed list.
		/// </summary>
		private void fillData()
		{
			bookings = new ArrayList();						
			bool found = false;
			unprocessedESRRecords = new ArrayList();
			foreach (ESRDetailRecord record in import.ESRDetailRecords)
			{
				found = false;
				if (Util.ActivationDateCheck(record.ValutaDatum.Date) == false)
				{
					igonredByActivationDate++;
					continue;
				}
				// The first 9 characters of the reference number hold the branch number; a shorter
				// reference throws.
				long branchFilialNumber = long.Parse(record.ReferenzNummer.Text.Substring(0, 9));
				CPBranch branch = FibuSyncConfiguration.Instance.OrganizationStructure.getCPBranchByFilialNummer(branchFilialNumber);
				//if the filial number is not registered in the configuration we don't need to go further
				if (branch != null)
				{
					// we loope through booking rules until we find the booking rule for the branch of the current esr record
					foreach (FIBUExport.Configuration.Export.ESR.ESRBookingRule bookigRule in bookingStructure.BookingRules)
					{
						//is the current branch in the bookig rule found ?
						if (bookigRule.containsBranch(branch.LocationId))
						{
							//if yes then create a new ESRBooking object
							found = true;
							ESRBooking booking = new ESRBooking(bookigRule, record);
							// and put it to the collection others are not interested on
							bookings.Add(booking);
							// we break from the loop because booking are not interested on to other washers
							break;
						}
					}
				}

				if (!found)	unprocessedESRRecords.Add(record);
			}
		}
		#endregion

		#region properties
		public ESRDetailRecord[] UnprocessedESRDetailRecords
		{
			get { return (ESRDetailRecord[])unprocessedESRRecords.ToArray(typeof(ESRDetailRecord)); }
		}

		public override ArrayList Bookings
		{
			get { return this.bookings; }
		}

		public override ArrayList Payments
		{
			get { return new ArrayList(); }
		}

		public override int IgnoredByActivationDate 
		{
			get { return igonredByActivationDate; }
		}

		public override string FileNamePrefix
		{
			get { return "esr_"; }
		}
		#endregion

		#region members
			
		private ImportESRData import;
		private FIBUExport.Configuration.Export.ESR.ESRBookingStructure bookingStructure;
		private ArrayList bookings;
        private ArrayList unprocessedESRRecords;
		private int igonredByActivationDate;
        #endregion

    }
}
