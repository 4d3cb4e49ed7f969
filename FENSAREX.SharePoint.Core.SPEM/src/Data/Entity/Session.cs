using System;
using System.ComponentModel;
using System.Data.Linq;
using System.Data.Linq.Mapping;
using System.Data;
using System.Linq.Expressions;
namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Sessions")]
	public partial class Session : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is raised for every changing event, so
		/// listeners cannot tell which property is about to change.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		/// <summary>
		/// Fields mirror the dbo.Sessions columns. Pri and Alt are two independent sets of session
		/// and view state, each with its own date, size and data.
		/// </summary>
		private int _SessionId;
		
		private string _Login;
		
		private System.Nullable<System.DateTime> _PriSessionDate;
		
		private System.Nullable<long> _PriSessionSize;
		
		private System.Data.Linq.Binary _PriSessionData;
		
		private System.Nullable<System.DateTime> _PriViewStateDate;
		
		private System.Nullable<long> _PriViewStateSize;
		
		private System.Data.Linq.Binary _PriViewStateData;
		
		private System.Nullable<System.DateTime> _AltSessionDate;
		
		private System.Nullable<long> _AltSessionSize;
		
		private System.Data.Linq.Binary _AltSessionData;
		
		private System.Nullable<System.DateTime> _AltViewStateDate;
		
		private System.Nullable<long> _AltViewStateSize;
		
		private System.Data.Linq.Binary _AltViewStateData;
		
		/// <summary>
		/// Schedules whose ReportSessionId equals this SessionId.
		/// </summary>
		private EntitySet<FeatureSchedule> _FeatureSchedules;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Called when this instance is created.
    /// </summary>
    partial void OnCreated();

    /// <summary>
    /// Called when [session id changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnSessionIdChanging(int value);

    /// <summary>
    /// Called when [session id changed].
    /// </summary>
    partial void OnSessionIdChanged();

    /// <summary>
    /// Called when [login changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnLoginChanging(string value);

    /// <summary>
    /// Called when [login changed].
    /// </summary>
    partial void OnLoginChanged();

    /// <summary>
    /// Called when [pri session date changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnPriSessionDateChanging(System.Nullable<System.DateTime> value);

    /// <summary>
    /// Called when [pri session date changed].
    /// </summary>
    partial void OnPriSessionDateChanged();

    /// <summary>
    /// Called when [pri session size changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnPriSessionSizeChanging(System.Nullable<long> value);

    /// <summary>
    /// Called when [pri session size changed].
    /// </summary>
    partial void OnPriSessionSizeChanged();

    /// <summary>
    /// Called when [pri session data changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnPriSessionDataChanging(System.Data.Linq.Binary value);

    /// <summary>
    /// Called when [pri session data changed].
    /// </summary>
    partial void OnPriSessionDataChanged();

    /// <summary>
    /// Called when [pri view state date changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnPriViewStateDateChanging(System.Nullable<System.DateTime> value);

    /// <summary>
    /// Called when [pri view state date changed].
    /// </summary>
    partial void OnPriViewStateDateChanged();

    /// <summary>
    /// Called when [pri view state size changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnPriViewStateSizeChanging(System.Nullable<long> value);

    /// <summary>
    /// Called when [pri view state size changed].
    /// </summary>
    partial void OnPriViewStateSizeChanged();

    /// <summary>
    /// Called when [pri view state data changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnPriViewStateDataChanging(System.Data.Linq.Binary value);

    /// <summary>
    /// Called when [pri view state data changed].
    /// </summary>
    partial void OnPriViewStateDataChanged();

    /// <summary>
    /// Called when [alt session date changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnAltSessionDateChanging(System.Nullable<System.DateTime> value);

    /// <summary>
    /// Called when [alt session date changed].
    /// </summary>
    partial void OnAltSessionDateChanged();

    /// <summary>
    /// Called when [alt session size changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnAltSessionSizeChanging(System.Nullable<long> value);

    /// <summary>
    /// Called when [alt session size changed].
    /// </summary>
    partial void OnAltSessionSizeChanged();

    /// <summary>
    /// Called when [alt session data changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnAltSessionDataChanging(System.Data.Linq.Binary value);

    /// <summary>
    /// Called when [alt session data changed].
    /// </summary>
    partial void OnAltSessionDataChanged();

    /// <summary>
    /// Called when [alt view state date changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnAltViewStateDateChanging(System.Nullable<System.DateTime> value);

    /// <summary>
    /// Called when [alt view state date changed].
    /// </summary>
    partial void OnAltViewStateDateChanged();

    /// <summary>
    /// Called when [alt view state size changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnAltViewStateSizeChanging(System.Nullable<long> value);

    /// <summary>
    /// Called when [alt view state size changed].
    /// </summary>
    partial void OnAltViewStateSizeChanged();

    /// <summary>
    /// Called when [alt view state data changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnAltViewStateDataChanging(System.Data.Linq.Binary value);

    /// <summary>
    /// Called when [alt view state data changed].
    /// </summary>
    partial void OnAltViewStateDataChanged();
    #endregion

		/// <summary>
		/// The set is wired to attach and detach callbacks. Adding a schedule to FeatureSchedules
		/// points its Session at this instance, and removing it clears that reference.
		/// </summary>
		public Session()
		{
			this._FeatureSchedules = new EntitySet<FeatureSchedule>(new Action<FeatureSchedule>(this.attach_FeatureSchedules), new Action<FeatureSchedule>(this.detach_FeatureSchedules));
			// OnCreated runs last, so a partial implementation already sees the schedule set in
			// place.
			OnCreated();
		}
		
		/// <summary>
		/// Identity key assigned by the database. AutoSync.OnInsert copies it back after insert,
		/// and before that it stays 0.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_SessionId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int SessionId
		{
			get
			{
				return this._SessionId;
			}
			set
			{
				// An equal value returns early, so no events fire and the row is not marked
				// changed. Order matters. The changing event must be raised before the field is
				// written, because LINQ to SQL takes its copy of the original values on that
				// event. The changed event and the partial hook follow the write.
				if ((this._SessionId != value))
				{
					this.OnSessionIdChanging(value);
					this.SendPropertyChanging();
					this._SessionId = value;
					this.SendPropertyChanged("SessionId");
					this.OnSessionIdChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the login.
    /// </summary>
    /// <value> The login. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Login", DbType="NVarChar(250)")]
		public string Login
		{
			get
			{
				return this._Login;
			}
			set
			{
				// Column is NVarChar(250), so a longer login is rejected by the database on
				// submit, not here.
				if ((this._Login != value))
				{
					this.OnLoginChanging(value);
					this.SendPropertyChanging();
					this._Login = value;
					this.SendPropertyChanged("Login");
					this.OnLoginChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the session date.
    /// </summary>
    /// <value> The session date. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriSessionDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> PriSessionDate
		{
			get
			{
				return this._PriSessionDate;
			}
			set
			{
				// Nullable comparison: assigning null over null counts as unchanged and raises
				// nothing.
				if ((this._PriSessionDate != value))
				{
					this.OnPriSessionDateChanging(value);
					this.SendPropertyChanging();
					this._PriSessionDate = value;
					this.SendPropertyChanged("PriSessionDate");
					this.OnPriSessionDateChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the session size.
    /// </summary>
    /// <value> The session size. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriSessionSize", DbType="BigInt")]
		public System.Nullable<long> PriSessionSize
		{
			get
			{
				return this._PriSessionSize;
			}
			set
			{
				// Size is stored on its own. Nothing in this class derives it from, or checks it
				// against, the length of PriSessionData.
				if ((this._PriSessionSize != value))
				{
					this.OnPriSessionSizeChanging(value);
					this.SendPropertyChanging();
					this._PriSessionSize = value;
					this.SendPropertyChanged("PriSessionSize");
					this.OnPriSessionSizeChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the session data.
    /// </summary>
    /// <value> The session data. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriSessionData", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary PriSessionData
		{
			get
			{
				return this._PriSessionData;
			}
			set
			{
				// Binary's inequality operator compares contents, so assigning identical bytes
				// raises no event. Image columns cannot be compared in SQL, so UpdateCheck.Never
				// leaves them out of the optimistic concurrency check. The other columns are still
				// checked.
				if ((this._PriSessionData != value))
				{
					this.OnPriSessionDataChanging(value);
					this.SendPropertyChanging();
					this._PriSessionData = value;
					this.SendPropertyChanged("PriSessionData");
					this.OnPriSessionDataChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the view state date.
    /// </summary>
    /// <value> The view state date. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriViewStateDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> PriViewStateDate
		{
			get
			{
				return this._PriViewStateDate;
			}
			set
			{
				// Date, size and data for view state are separate columns and can be set
				// independently of the session trio.
				if ((this._PriViewStateDate != value))
				{
					this.OnPriViewStateDateChanging(value);
					this.SendPropertyChanging();
					this._PriViewStateDate = value;
					this.SendPropertyChanged("PriViewStateDate");
					this.OnPriViewStateDateChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the size of the view state.
    /// </summary>
    /// <value> The size of the view state. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriViewStateSize", DbType="BigInt")]
		public System.Nullable<long> PriViewStateSize
		{
			get
			{
				return this._PriViewStateSize;
			}
			set
			{
				if ((this._PriViewStateSize != value))
				{
					this.OnPriViewStateSizeChanging(value);
					this.SendPropertyChanging();
					this._PriViewStateSize = value;
					this.SendPropertyChanged("PriViewStateSize");
					this.OnPriViewStateSizeChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the view state data.
    /// </summary>
    /// <value> The view state data. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PriViewStateData", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary PriViewStateData
		{
			get
			{
				return this._PriViewStateData;
			}
			set
			{
				if ((this._PriViewStateData != value))
				{
					this.OnPriViewStateDataChanging(value);
					this.SendPropertyChanging();
					this._PriViewStateData = value;
					this.SendPropertyChanged("PriViewStateData");
					this.OnPriViewStateDataChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the session date.
    /// </summary>
    /// <value> The session date. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AltSessionDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> AltSessionDate
		{
			get
			{
				return this._AltSessionDate;
			}
			set
			{
				// The Alt columns follow the same rules as their Pri counterparts. Nothing here
				// keeps the two sets in step.
				if ((this._AltSessionDate != value))
				{
					this.OnAltSessionDateChanging(value);
					this.SendPropertyChanging();
					this._AltSessionDate = value;
					this.SendPropertyChanged("AltSessionDate");
					this.OnAltSessionDateChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the size of the session.
    /// </summary>
    /// <value> The size of the session. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AltSessionSize", DbType="BigInt")]
		public System.Nullable<long> AltSessionSize
		{
			get
			{
				return this._AltSessionSize;
			}
			set
			{
				if ((this._AltSessionSize != value))
				{
					this.OnAltSessionSizeChanging(value);
					this.SendPropertyChanging();
					this._AltSessionSize = value;
					this.SendPropertyChanged("AltSessionSize");
					this.OnAltSessionSizeChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the session data.
    /// </summary>
    /// <value> The session data. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AltSessionData", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary AltSessionData
		{
			get
			{
				return this._AltSessionData;
			}
			set
			{
				// Like PriSessionData, this column is excluded from the concurrency check and
				// compared by content.
				if ((this._AltSessionData != value))
				{
					this.OnAltSessionDataChanging(value);
					this.SendPropertyChanging();
					this._AltSessionData = value;
					this.SendPropertyChanged("AltSessionData");
					this.OnAltSessionDataChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the view state date.
    /// </summary>
    /// <value> The view state date. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AltViewStateDate", DbType="DateTime")]
		public System.Nullable<System.DateTime> AltViewStateDate
		{
			get
			{
				return this._AltViewStateDate;
			}
			set
			{
				if ((this._AltViewStateDate != value))
				{
					this.OnAltViewStateDateChanging(value);
					this.SendPropertyChanging();
					this._AltViewStateDate = value;
					this.SendPropertyChanged("AltViewStateDate");
					this.OnAltViewStateDateChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the size of the view state.
    /// </summary>
    /// <value> The size of the view state. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AltViewStateSize", DbType="BigInt")]
		public System.Nullable<long> AltViewStateSize
		{
			get
			{
				return this._AltViewStateSize;
			}
			set
			{
				if ((this._AltViewStateSize != value))
				{
					this.OnAltViewStateSizeChanging(value);
					this.SendPropertyChanging();
					this._AltViewStateSize = value;
					this.SendPropertyChanged("AltViewStateSize");
					this.OnAltViewStateSizeChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the view state data.
    /// </summary>
    /// <value> The view state data. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_AltViewStateData", DbType="Image", CanBeNull=true, UpdateCheck=UpdateCheck.Never)]
		public System.Data.Linq.Binary AltViewStateData
		{
			get
			{
				return this._AltViewStateData;
			}
			set
			{
				if ((this._AltViewStateData != value))
				{
					this.OnAltViewStateDataChanging(value);
					this.SendPropertyChanging();
					this._AltViewStateData = value;
					this.SendPropertyChanged("AltViewStateData");
					this.OnAltViewStateDataChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the feature schedules.
    /// </summary>
    /// <value> The feature schedules. </value>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="Session_FeatureSchedule", Storage="_FeatureSchedules", ThisKey="SessionId", OtherKey="ReportSessionId")]
		public EntitySet<FeatureSchedule> FeatureSchedules
		{
			get
			{
				return this._FeatureSchedules;
			}
			// Assign replaces the contents of the existing set rather than the set itself, so the
			// attach and detach callbacks run for each item and the field never changes.
			set
			{
				this._FeatureSchedules.Assign(value);
			}
		}
		
		public event PropertyChangingEventHandler PropertyChanging;
		
		public event PropertyChangedEventHandler PropertyChanged;
		
		/// <summary>
		/// Raised before every write, including from the attach and detach callbacks, while the old
		/// value is still in place.
		/// </summary>
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		
		/// <summary>
		/// A new args object is built for each change, so, unlike the changing event, it carries
		/// the property name.
		/// </summary>
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		
		/// <summary>
		/// Raises changing on this session before the schedule's back-reference is set to it.
		/// </summary>
		private void attach_FeatureSchedules(FeatureSchedule entity)
		{
			this.SendPropertyChanging();
			entity.Session = this;
		}
		
		/// <summary>
		/// Clears the schedule's back-reference when it leaves the set.
		/// </summary>
		private void detach_FeatureSchedules(FeatureSchedule entity)
		{
			this.SendPropertyChanging();
			entity.Session = null;
		}
	}
}
