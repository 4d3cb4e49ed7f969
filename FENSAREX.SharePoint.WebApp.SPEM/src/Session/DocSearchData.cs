namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
	using System;
	using System.Collections.Generic;
	using System.Data;
	using System.Diagnostics;
	using System.Xml;
	
	using FENSAREX.SharePoint.Core.SPEM;
	using FENSAREX.SharePoint.Core.SPEM.Data;
	using FENSAREX.SharePoint.Core.SPEM.Extensions;
	using FENSAREX.SharePoint.Core.SPEM.Serialize;
	using FENSAREX.SharePoint.Core.SPEM.Security;
	using FENSAREX.SharePoint.WebApp.SPEM.Assets;
	
	
	[Serializable]
	public class DocSearchData : BaseSessionData
	{
		/// <summary>
		/// Gets or sets the doc state published.
		/// </summary>
		/// <value>The doc state published.</value>
		public bool DocStatePublished { get; set; }

		/// <summary>
		/// Gets or sets the doc state drafts.
		/// </summary>
		/// <value>The doc state drafts.</value>
		public bool DocStateDrafts { get; set; }

		/// <summary>
		/// Gets or sets the doc state versions.
		/// </summary>
		/// <value>The doc state versions.</value>
		public bool DocStateVersions { get; set; }

		/// <summary>
		/// Gets or sets the doc state deleted.
		/// </summary>
		/// <value>The doc state deleted.</value>
		public bool DocStateDeleted { get; set; }

		/// <summary>
		/// Gets or sets the current data list.
		/// </summary>
		/// <value>The current data list.</value>
		public List<DODocSearch> CurrentDataList { get; set; }

		private string propDocName;

		/// <summary>
		/// Gets or sets the filter s doc name.
		/// </summary>
		/// <value>The filter s doc name.</value>
		public string DocName {
			get {
				return this.propDocName;
			}
			set {
				// Null or empty becomes "%", the wildcard used to match any name in the search.
				if (value == null || value.Length == 0) {
					this.propDocName = "%";
				}
				else {
					this.propDocName = value;
				}
			}
		}

		private string propDocType;

		/// <summary>
		/// Gets or sets the filter s doc type.
		/// </summary>
		/// <value>The filter s doc type.</value>
		public string DocType {
			get {
				return this.propDocType;
			}
			set {
				if (value == null || value.Length == 0) {
					this.propDocType = "%";
				}
				else {
					this.propDocType = value;
				}
			}
		}

		private long propDocSize;

		/// <summary>
		/// Gets or sets the size of the filter s doc.
		/// </summary>
		/// <value>The size of the filter s doc.</value>
		public long DocSize {
			get {
				return this.propDocSize;
			}
			set {
				// Negative sizes are clamped to 0.
				if (value < 0) {
					this.propDocSize = 0;
				}
				else {
					this.propDocSize = value;
				}
			}
		}

		private DateTime propDateCreatedStart;

		/// <summary>
		/// Gets or sets the date created start.
		/// </summary>
		/// <value>The date created start.</value>
		public DateTime DateCreatedStart {
			get {
				return this.propDateCreatedStart;
			}
			set {
				// DateTime.MinValue means no bound and becomes the smallest SQL datetime, since
				// the .NET minimum is outside the SQL range.
				if (value == DateTime.MinValue) {
					this.propDateCreatedStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
				}
				else {
					this.propDateCreatedStart = value;
				}
			}
		}

		private DateTime propDateCreatedEnd;

		/// <summary>
		/// Gets or sets the date created end.
		/// </summary>
		/// <value>The date created end.</value>
		public DateTime DateCreatedEnd {
			get {
				return this.propDateCreatedEnd;
			}
			set {
				if (value == DateTime.MinValue) {
					// Empty end becomes the largest SQL datetime. A given end date is moved one
					// day ahead so the whole end day is included: an end of 2/3 at midnight
					// becomes 2/4.
					this.propDateCreatedEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
				}
				else
                {
					this.propDateCreatedEnd = value;
					this.propDateCreatedEnd = this.propDateCreatedEnd.AddDays(1);
				}
			}
		}

		private DateTime propDateModifiedStart;

		/// <summary>
		/// Gets or sets the date modified start.
		/// </summary>
		/// <value>The date modified start.</value>
		public DateTime DateModifiedStart {
			get {
				return this.propDateModifiedStart;
			}
			set {
				if (value == DateTime.MinValue) {
					this.propDateModifiedStart = System.Data.SqlTypes.SqlDateTime.MinValue.Value;
				}
				else {
					this.propDateModifiedStart = value;
				}
			}
		}

		private DateTime propDateModifiedEnd;

		/// <summary>
		/// Gets or sets the date modified end.
		/// </summary>
		/// <value>The date modified end.</value>
		public DateTime DateModifiedEnd {
			get {
				return this.propDateModifiedEnd;
			}
			set {
				if (value == DateTime.MinValue) {
					this.propDateModifiedEnd = System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
				}
				else {
					// Same one-day shift as DateCreatedEnd, so each assignment of the same value
					// moves it again only once from the value given.
					this.propDateModifiedEnd = value;
					this.propDateModifiedEnd = this.propDateModifiedEnd.AddDays(1);
				}
			}
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="DocSearchData"/> class.
		/// </summary>
		/// <param name="strFeatureTitle">The string feature title.</param>
		public DocSearchData(string strFeatureTitle)
		{
			// initialize
			this.propDocName					= "";
			// Fields are set directly, so name and type start as "" and not "%" until the setters
			// run.
			this.propDocType					= "";
			this.propDateCreatedStart			= System.Data.SqlTypes.SqlDateTime.MinValue.Value;
			this.propDateCreatedEnd				= System.Data.SqlTypes.SqlDateTime.MaxValue.Value;
			this.propDateModifiedStart			= System.Data.SqlTypes.SqlDateTime.MinValue.Value;
			this.propDateModifiedEnd			= System.Data.SqlTypes.SqlDateTime.MaxValue.Value;

			this.CurrentDataList				= new List<DODocSearch>(0);
			
			this.ProcessLeadingHtml				= Common.GetGeneralRequestIsBeingProcessedMessage(strFeatureTitle);
		}

		/// <summary>
		/// Processes the specified user feature.
		/// </summary>
		/// <param name="userFeature">The user feature.</param>
		/// <param name="appManager">The app manager.</param>
		/// <param name="xmlRoot">The XML root.</param>
		protected internal void Process(UserFeature userFeature, ApplicationManager appManager, XmlElement xmlRoot)
		{
			// set to false in the event invoked more than once
			this.Completed = false;

			// reset the process time start
			this.ProcessTimeStart = DateTime.Now;

			// create the guid lists if not already done so
			this.ProcessOptions.CreateGuidLists(userFeature, appManager);

			// do the search			
			DataTable dt = appManager.DatabaseManager.SearchDocs(
				this.DocName,
				this.DocStatePublished,
				this.DocStateDrafts,
				this.DocStateVersions,
				this.DocStateDeleted,
				this.DocType,
				this.DocSize,
				this.DateCreatedStart,
				this.DateCreatedEnd,
				this.DateModifiedStart,
				this.DateModifiedEnd,
				this.ProcessOptions);

			// set the totals/total
			this.ResultsRecordCount				= dt.Rows.Count;

			// is the result set too large?
			if (this.ResultsRecordCount <= appManager.MaxRecordCount) {
				// sort the result set
				dt = dt.SortDataTable("WebTitle, ListTitle, ItemLeafName");

				// iterate thru the data table      
				this.CurrentDataList.Clear();
				foreach (DataRow dr in dt.Rows) {
					DODocSearch item = new DODocSearch(dr, appManager);
					this.CurrentDataList.Add(item);
				}
				
				// reset result set too large
				this.MaxRecordCountExceeded = false;

				// set completed flag to true
				this.Completed = true;

				// record the reset the process time stamps
				this.ProcessTimeEnd = DateTime.Now;
			}
			else {
				// set too large
				this.MaxRecordCountExceeded = true;
				// The over-limit path leaves Completed false and ProcessTimeEnd unchanged.
				this.HasError = true;

				// set the error display
				string strMessage = string.Format(
					Assets.Resources.Global.TooManyItemsInSearchResultMessage,
					this.ResultsRecordCount.ToString("N0"),
					StaticStrings.ApplicationName,
					appManager.MaxRecordCount.ToString("N0"));
					
				this.CurrentException = new Exception(strMessage);
			}
		}
	}
}
