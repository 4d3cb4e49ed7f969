/*
 * Maps the SPem repository database for LINQ to SQL. Table properties expose seven entity types
 * for queries, and stored-procedure wrappers save and delete schedule rows. During SubmitChanges,
 * LINQ to SQL picks up the private Insert, Update and Delete methods for ScheduleHistory and
 * FeatureSchedule by name, and they route those changes through the Save and Delete procedures
 * instead of generated SQL. A per-instance reverter is switched by UseAppPoolIdentity and switched
 * back in Dispose, so only disposing the context runs the return call.
 */
using System;
using System.Reflection;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data.SqlClient;
using Microsoft.SharePoint.Utilities;
using FENSAREX.SharePoint.Core.SPEM.Properties;

namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity
{
    /// <summary>
    /// Gives the mapping the database name "SPem2010", while the server and connection details come
    /// from whatever each constructor passes to the base context.
    /// </summary>
    [global::System.Data.Linq.Mapping.DatabaseAttribute(Name="SPem2010")]
	class SPemRepositoryDataContext : System.Data.Linq.DataContext
	{
		
		/// <summary>
		/// Every instance built through a constructor without a MappingSource argument shares this
		/// one AttributeMappingSource. The two constructors that take a MappingSource parameter
		/// hide this field and use the caller's source instead.
		/// </summary>
		private static System.Data.Linq.Mapping.MappingSource mappingSource = new AttributeMappingSource();

        /// <summary>
        /// Readonly and created with the context, so UseAppPoolIdentity and
        /// ReturnToImpersonatingCurrentUser always act on the same reverter object for the life of
        /// this context.
        /// </summary>
        private readonly RevertToAppPool reverter = new RevertToAppPool();

        /// <summary>
        /// Only forwards to the reverter. Nothing records that it ran, so Dispose calls
        /// ReturnToImpersonatingCurrentUser whether or not this method was ever called.
        /// </summary>
        internal void UseAppPoolIdentity()
        {
            reverter.UseAppPoolIdentity();
        }

        protected override void Dispose(bool disposing)
        {
            // Runs for either value of disposing and before base.Dispose. If this call throws, the
            // base context's cleanup does not run.
            reverter.ReturnToImpersonatingCurrentUser();
            base.Dispose(disposing);
        }

		/// <summary>
		/// Takes its connection string from the project settings, whereas EntityBase passes
		/// Process.SPEMRepositoryConnectionString to the string constructor below.
		/// </summary>
		public SPemRepositoryDataContext() : 
				base(global::FENSAREX.SharePoint.Core.SPEM.Properties.Settings.Default.SPem2010ConnectionString, mappingSource)
		{ }

		/// <summary>
		/// The base DataContext builds its own connection from this string and uses the shared
		/// static mapping source.
		/// </summary>
		public SPemRepositoryDataContext(string connection) : 
				base(connection, mappingSource)
		{ }

		/// <summary>
		/// Uses a connection supplied by the caller, together with the shared static mapping
		/// source.
		/// </summary>
		public SPemRepositoryDataContext(System.Data.IDbConnection connection) : 
				base(connection, mappingSource)
		{ }

		/// <summary>
		/// The mappingSource parameter hides the static field, so the caller's mapping is used; the
		/// IDbConnection overload below does the same.
		/// </summary>
		public SPemRepositoryDataContext(string connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{ }

		public SPemRepositoryDataContext(System.Data.IDbConnection connection, System.Data.Linq.Mapping.MappingSource mappingSource) : 
				base(connection, mappingSource)
		{ }

		/// <summary>
		/// Each table property returns GetTable for its entity type. Queries written against it are
		/// translated to SQL and run when enumerated, and tracked changes are written on
		/// SubmitChanges.
		/// </summary>
		public Table<Session> Sessions
		{
			get
			{
				return this.GetTable<Session>();
			}
		}

		public Table<ScheduleHistory> ScheduleHistories
		{
			get
			{
				return this.GetTable<ScheduleHistory>();
			}
		}

		public Table<FeatureSchedule> FeatureSchedules
		{
			get
			{
				return this.GetTable<FeatureSchedule>();
			}
		}

		public Table<Feature> Features
		{
			get
			{
				return this.GetTable<Feature>();
			}
		}

		public Table<Property> Properties
		{
			get
			{
				return this.GetTable<Property>();
			}
		}

		public Table<User> Users
		{
			get
			{
				return this.GetTable<User>();
			}
		}

		public Table<UserFeature> UserFeatures
		{
			get
			{
				return this.GetTable<UserFeature>();
			}
		}

		/// <summary>
		/// LINQ to SQL finds this method by its name and signature and calls it for each new
		/// ScheduleHistory during SubmitChanges, in place of an INSERT. Every argument except
		/// Message is wrapped from a non-nullable property, so those parameters always carry a
		/// value.
		/// </summary>
		private void InsertScheduleHistory(ScheduleHistory obj)
		{
			this.SaveScheduleHistory(new System.Nullable<int>(obj.ScheduleHistoryId), new System.Nullable<int>(obj.ScheduleId), new System.Nullable<System.DateTime>(obj.ExecutionDate), new System.Nullable<int>(obj.Outcome), new System.Nullable<int>(obj.Duration), obj.Message);
		}

		/// <summary>
		/// Makes the same call as the insert path. Both send the row's current ScheduleHistoryId to
		/// dbo.SaveScheduleHistory, and nothing here marks whether the row is new or existing.
		/// </summary>
		private void UpdateScheduleHistory(ScheduleHistory obj)
		{
			this.SaveScheduleHistory(new System.Nullable<int>(obj.ScheduleHistoryId), new System.Nullable<int>(obj.ScheduleId), new System.Nullable<System.DateTime>(obj.ExecutionDate), new System.Nullable<int>(obj.Outcome), new System.Nullable<int>(obj.Duration), obj.Message);
		}

		/// <summary>
		/// Called for ScheduleHistory rows marked for deletion. Only the key is sent, and the
		/// procedure's return code is dropped.
		/// </summary>
		private void DeleteScheduleHistory(ScheduleHistory obj)
		{
			this.DeleteScheduleHistory(new System.Nullable<int>(obj.ScheduleHistoryId));
		}

		/// <summary>
		/// Used for new FeatureSchedule rows during SubmitChanges. The arguments are positional and
		/// must stay in the order of SaveFeatureSchedule's parameters. ActiveEndDate,
		/// LastRunOutcome, LastRun and NextRun pass through as already-nullable values and may be
		/// null. The four strings may also be null. Every other argument is wrapped and always set.
		/// </summary>
		private void InsertFeatureSchedule(FeatureSchedule obj)
		{
			this.SaveFeatureSchedule(new System.Nullable<int>(obj.ScheduleId), new System.Nullable<int>(obj.FeatureId), new System.Nullable<int>(obj.OwnerUserId), new System.Nullable<bool>(obj.Enabled), obj.Name, obj.Description, new System.Nullable<int>(obj.FreqType), new System.Nullable<int>(obj.FreqInterval), new System.Nullable<int>(obj.FreqSubdayType), new System.Nullable<int>(obj.FreqSubdayInterval), new System.Nullable<int>(obj.FreqRelativeInterval), new System.Nullable<int>(obj.FreqRecurrenceFactor), new System.Nullable<System.DateTime>(obj.ActiveStartDate), obj.ActiveEndDate, new System.Nullable<int>(obj.ActiveStartTime), new System.Nullable<int>(obj.ActiveEndTime), new System.Nullable<System.DateTime>(obj.DateCreated), new System.Nullable<System.DateTime>(obj.DateModified), obj.ReportRelativeUrl, new System.Nullable<int>(obj.ReportFormat), new System.Nullable<int>(obj.ReportSessionId), new System.Nullable<int>(obj.DestinationType), obj.DestinationAddress, new System.Nullable<int>(obj.Status), obj.LastRunOutcome, obj.LastRun, obj.NextRun);
		}

		/// <summary>
		/// Makes the same call as the insert path, so any change to the procedure's parameters must
		/// be applied to both argument lists.
		/// </summary>
		private void UpdateFeatureSchedule(FeatureSchedule obj)
		{
			this.SaveFeatureSchedule(new System.Nullable<int>(obj.ScheduleId), new System.Nullable<int>(obj.FeatureId), new System.Nullable<int>(obj.OwnerUserId), new System.Nullable<bool>(obj.Enabled), obj.Name, obj.Description, new System.Nullable<int>(obj.FreqType), new System.Nullable<int>(obj.FreqInterval), new System.Nullable<int>(obj.FreqSubdayType), new System.Nullable<int>(obj.FreqSubdayInterval), new System.Nullable<int>(obj.FreqRelativeInterval), new System.Nullable<int>(obj.FreqRecurrenceFactor), new System.Nullable<System.DateTime>(obj.ActiveStartDate), obj.ActiveEndDate, new System.Nullable<int>(obj.ActiveStartTime), new System.Nullable<int>(obj.ActiveEndTime), new System.Nullable<System.DateTime>(obj.DateCreated), new System.Nullable<System.DateTime>(obj.DateModified), obj.ReportRelativeUrl, new System.Nullable<int>(obj.ReportFormat), new System.Nullable<int>(obj.ReportSessionId), new System.Nullable<int>(obj.DestinationType), obj.DestinationAddress, new System.Nullable<int>(obj.Status), obj.LastRunOutcome, obj.LastRun, obj.NextRun);
		}

		/// <summary>
		/// Deletion sends only ScheduleId to dbo.DeleteFeatureSchedule, and the int return value is
		/// discarded.
		/// </summary>
		private void DeleteFeatureSchedule(FeatureSchedule obj)
		{
			this.DeleteFeatureSchedule(new System.Nullable<int>(obj.ScheduleId));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeleteFeatureSchedule")]
		public int DeleteFeatureSchedule([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ScheduleId", DbType="Int")] System.Nullable<int> scheduleId)
		{
			// MethodInfo.GetCurrentMethod() lets ExecuteMethodCall read the Function and Parameter
			// attributes on this very method. To rename the procedure or a parameter, edit those
			// attributes rather than this call. Values are paired with parameters in declaration
			// order.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), scheduleId);
			// For these procedures, ReturnValue holds the stored procedure's integer return code.
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.DeleteScheduleHistory")]
		public int DeleteScheduleHistory([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ScheduleHistoryId", DbType="Int")] System.Nullable<int> scheduleHistoryId)
		{
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), scheduleHistoryId);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SaveScheduleHistory")]
		public int SaveScheduleHistory([global::System.Data.Linq.Mapping.ParameterAttribute(Name="ScheduleHistoryId", DbType="Int")] System.Nullable<int> scheduleHistoryId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ScheduleId", DbType="Int")] System.Nullable<int> scheduleId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="ExecutionDate", DbType="DateTime")] System.Nullable<System.DateTime> executionDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Outcome", DbType="Int")] System.Nullable<int> outcome, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Duration", DbType="Int")] System.Nullable<int> duration, [global::System.Data.Linq.Mapping.ParameterAttribute(Name="Message", DbType="VarChar(MAX)")] string message)
		{
			// The six values map one to one onto the Parameter attributes. Message is declared
			// VarChar(MAX), so it goes out as a VarChar parameter rather than an NVarChar one.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), scheduleHistoryId, scheduleId, executionDate, outcome, duration, message);
			return ((int)(result.ReturnValue));
		}
		
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.CreateScheduleSessionFromExistingSession")]
		public ISingleResult<CreateScheduleSessionFromExistingSessionResult> CreateScheduleSessionFromExistingSession([global::System.Data.Linq.Mapping.ParameterAttribute(Name="Login", DbType="NVarChar(250)")] string login)
		{
			// Login is declared NVarChar(250). SessionEntity calls Single() on this result and
			// reads Column1.Value. That caller therefore throws if the procedure returns zero
			// rows, more than one row, or a null Column1.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), login);
			// The cast holds because, for a function that returns rows, ReturnValue is the result
			// set rather than a return code.
			return ((ISingleResult<CreateScheduleSessionFromExistingSessionResult>)(result.ReturnValue));
		}
		
		/// <summary>
		/// The twenty-seven parameters mirror dbo.SaveFeatureSchedule. Name is declared
		/// VarChar(50), Description VarChar(250), ReportRelativeUrl VarChar(2048) and
		/// DestinationAddress VarChar(MAX). ActiveStartTime and ActiveEndTime are sent as Int
		/// values, not as dates.
		/// </summary>
		[global::System.Data.Linq.Mapping.FunctionAttribute(Name="dbo.SaveFeatureSchedule")]
        public int SaveFeatureSchedule([global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ScheduleId", DbType = "Int")] System.Nullable<int> scheduleId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "FeatureId", DbType = "Int")] System.Nullable<int> featureId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "OwnerUserId", DbType = "Int")] System.Nullable<int> ownerUserId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "Enabled", DbType = "Bit")] System.Nullable<bool> enabled, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "Name", DbType = "VarChar(50)")] string name, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "Description", DbType = "VarChar(250)")] string description, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "FreqType", DbType = "Int")] System.Nullable<int> freqType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "FreqInterval", DbType = "Int")] System.Nullable<int> freqInterval, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "FreqSubdayType", DbType = "Int")] System.Nullable<int> freqSubdayType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "FreqSubdayInterval", DbType = "Int")] System.Nullable<int> freqSubdayInterval, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "FreqRelativeInterval", DbType = "Int")] System.Nullable<int> freqRelativeInterval, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "FreqRecurrenceFactor", DbType = "Int")] System.Nullable<int> freqRecurrenceFactor, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ActiveStartDate", DbType = "DateTime")] System.Nullable<System.DateTime> activeStartDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ActiveEndDate", DbType = "DateTime")] System.Nullable<System.DateTime> activeEndDate, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ActiveStartTime", DbType = "Int")] System.Nullable<int> activeStartTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ActiveEndTime", DbType = "Int")] System.Nullable<int> activeEndTime, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "DateCreated", DbType = "DateTime")] System.Nullable<System.DateTime> dateCreated, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "DateModified", DbType = "DateTime")] System.Nullable<System.DateTime> dateModified, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ReportRelativeUrl", DbType = "VarChar(2048)")] string reportRelativeUrl, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ReportFormat", DbType = "Int")] System.Nullable<int> reportFormat, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "ReportSessionId", DbType = "Int")] System.Nullable<int> reportSessionId, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "DestinationType", DbType = "Int")] System.Nullable<int> destinationType, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "DestinationAddress", DbType = "VarChar(MAX)")] string destinationAddress, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "Status", DbType = "Int")] System.Nullable<int> status, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "LastRunOutcome", DbType = "Int")] System.Nullable<int> lastRunOutcome, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "LastRun", DbType = "DateTime")] System.Nullable<System.DateTime> lastRun, [global::System.Data.Linq.Mapping.ParameterAttribute(Name = "NextRun", DbType = "DateTime")] System.Nullable<System.DateTime> nextRun)
		{
			// This argument list must match the parameter list exactly, because ExecuteMethodCall
			// pairs values with parameters by position. For example, swapping freqInterval and
			// freqSubdayType here would store each value in the other's column.
			IExecuteResult result = this.ExecuteMethodCall(this, ((MethodInfo)(MethodInfo.GetCurrentMethod())), scheduleId, featureId, ownerUserId, enabled, name, description, freqType, freqInterval, freqSubdayType, freqSubdayInterval, freqRelativeInterval, freqRecurrenceFactor, activeStartDate, activeEndDate, activeStartTime, activeEndTime, dateCreated, dateModified, reportRelativeUrl, reportFormat, reportSessionId, destinationType, destinationAddress, status, lastRunOutcome, lastRun, nextRun);
			// The private insert and update paths both call this method and discard the code it
			// returns.
			return ((int)(result.ReturnValue));
		}
	}
}
