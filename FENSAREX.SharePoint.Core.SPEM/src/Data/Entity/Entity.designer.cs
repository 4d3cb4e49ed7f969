namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.Data;
	using System.Collections.Generic;
	using System.Linq.Expressions;
	using System.ComponentModel;
	using System;
	/// <summary>
	/// Entity Class.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.FeatureSchedules")]
	public class FeatureSchedule : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _ScheduleId;
		private int _FeatureId;
		private bool _Enabled;
		private string _Name;
		private string _Description;
		private int _FreqType;
		private int _FreqInterval;
		private int _FreqSubdayType;
		private int _FreqSubdayInterval;
		private int _FreqRelativeInterval;
		private int _FreqRecurrenceFactor;
		private System.DateTime _ActiveStartDate;
		private System.Nullable<System.DateTime> _ActiveEndDate;
		private System.DateTime _DateCreated;
		private System.DateTime _DateModified;
		private string _ReportRelativeUrl;
		private int _ReportFormat;
		private int _ReportSessionId;
		private int _DestinationType;
		private string _DestinationAddress;
		private int _Status;
		private System.Nullable<int> _LastRunOutcome;
		private System.Nullable<System.DateTime> _LastRun;
		private System.Nullable<System.DateTime> _NextRun;
		private int _Owner;
		private int _ActiveStartTime;
		private int _ActiveEndTime;
		private EntitySet<ScheduleHistory> _ScheduleHistories;
		private EntityRef<Session> _Session;
		private EntityRef<Feature> _Feature;
		private EntityRef<User> _User;
		public FeatureSchedule()
		{
			this._ScheduleHistories = new EntitySet<ScheduleHistory>(new Action<ScheduleHistory>(this.attach_ScheduleHistories), new Action<ScheduleHistory>(this.detach_ScheduleHistories));
			this._Session = default(EntityRef<Session>);
			this._Feature = default(EntityRef<Feature>);
			this._User = default(EntityRef<User>);
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduleId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ScheduleId
		{
			get
			{
				return this._ScheduleId;
			}
			set
			{
				if ((this._ScheduleId != value))
				{
					this.SendPropertyChanging();
					this._ScheduleId = value;
					this.SendPropertyChanged("ScheduleId");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeatureId", DbType="Int NOT NULL")]
		public int FeatureId
		{
			get
			{
				return this._FeatureId;
			}
			set
			{
				if ((this._FeatureId != value))
				{
					if (this._Feature.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FeatureId = value;
					this.SendPropertyChanged("FeatureId");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Enabled", DbType="Bit NOT NULL")]
		public bool Enabled
		{
			get
			{
				return this._Enabled;
			}
			set
			{
				if ((this._Enabled != value))
				{
					this.SendPropertyChanging();
					this._Enabled = value;
					this.SendPropertyChanged("Enabled");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Name", DbType="VarChar(50) NOT NULL", CanBeNull=false)]
		public string Name
		{
			get
			{
				return this._Name;
			}
			set
			{
				if ((this._Name != value))
				{
					this.SendPropertyChanging();
					this._Name = value;
					this.SendPropertyChanged("Name");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="VarChar(250) NOT NULL", CanBeNull=false)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreqType", DbType="Int NOT NULL")]
		public int FreqType
		{
			get
			{
				return this._FreqType;
			}
			set
			{
				if ((this._FreqType != value))
				{
					this.SendPropertyChanging();
					this._FreqType = value;
					this.SendPropertyChanged("FreqType");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreqInterval", DbType="Int NOT NULL")]
		public int FreqInterval
		{
			get
			{
				return this._FreqInterval;
			}
			set
			{
				if ((this._FreqInterval != value))
				{
					this.SendPropertyChanging();
					this._FreqInterval = value;
					this.SendPropertyChanged("FreqInterval");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreqSubdayType", DbType="Int NOT NULL")]
		public int FreqSubdayType
		{
			get
			{
				return this._FreqSubdayType;
			}
			set
			{
				if ((this._FreqSubdayType != value))
				{
					this.SendPropertyChanging();
					this._FreqSubdayType = value;
					this.SendPropertyChanged("FreqSubdayType");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreqSubdayInterval", DbType="Int NOT NULL")]
		public int FreqSubdayInterval
		{
			get
			{
				return this._FreqSubdayInterval;
			}
			set
			{
				if ((this._FreqSubdayInterval != value))
				{
					this.SendPropertyChanging();
					this._FreqSubdayInterval = value;
					this.SendPropertyChanged("FreqSubdayInterval");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreqRelativeInterval", DbType="Int NOT NULL")]
		public int FreqRelativeInterval
		{
			get
			{
				return this._FreqRelativeInterval;
			}
			set
			{
				if ((this._FreqRelativeInterval != value))
				{
					this.SendPropertyChanging();
					this._FreqRelativeInterval = value;
					this.SendPropertyChanged("FreqRelativeInterval");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FreqRecurrenceFactor", DbType="Int NOT NULL")]
		public int FreqRecurrenceFactor
		{
			get
			{
				return this._FreqRecurrenceFactor;
			}
			set
			{
				if ((this._FreqRecurrenceFactor != value))
				{
					this.SendPropertyChanging();
					this._FreqRecurrenceFactor = value;
					this.SendPropertyChanged("FreqRecurrenceFactor");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActiveStartDate", DbType="DateTime NOT NULL")]
		public System.DateTime ActiveStartDate
		{
			get
			{
				return this._ActiveStartDate;
			}
			set
			{
				if ((this._ActiveStartDate != value))
				{
					this.SendPropertyChanging();
					this._ActiveStartDate = value;
					this.SendPropertyChanged("ActiveStartDate");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActiveEndDate", DbType="DateTime NULL")]
		public System.Nullable<System.DateTime> ActiveEndDate
		{
			get
			{
				return this._ActiveEndDate;
			}
			set
			{
				if ((this._ActiveEndDate != value))
				{
					this.SendPropertyChanging();
					this._ActiveEndDate = value;
					this.SendPropertyChanged("ActiveEndDate");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreated", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreated
		{
			get
			{
				return this._DateCreated;
			}
			set
			{
				if ((this._DateCreated != value))
				{
					this.SendPropertyChanging();
					this._DateCreated = value;
					this.SendPropertyChanged("DateCreated");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModified", DbType="DateTime NOT NULL")]
		public System.DateTime DateModified
		{
			get
			{
				return this._DateModified;
			}
			set
			{
				if ((this._DateModified != value))
				{
					this.SendPropertyChanging();
					this._DateModified = value;
					this.SendPropertyChanged("DateModified");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportRelativeUrl", DbType="VarChar(2048)")]
		public string ReportRelativeUrl
		{
			get
			{
				return this._ReportRelativeUrl;
			}
			set
			{
				if ((this._ReportRelativeUrl != value))
				{
					this.SendPropertyChanging();
					this._ReportRelativeUrl = value;
					this.SendPropertyChanged("ReportRelativeUrl");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportFormat", DbType="Int NOT NULL")]
		public int ReportFormat
		{
			get
			{
				return this._ReportFormat;
			}
			set
			{
				if ((this._ReportFormat != value))
				{
					this.SendPropertyChanging();
					this._ReportFormat = value;
					this.SendPropertyChanged("ReportFormat");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportSessionId", DbType="Int NOT NULL")]
		public int ReportSessionId
		{
			get
			{
				return this._ReportSessionId;
			}
			set
			{
				if ((this._ReportSessionId != value))
				{
					if (this._Session.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._ReportSessionId = value;
					this.SendPropertyChanged("ReportSessionId");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DestinationType", DbType="Int NOT NULL")]
		public int DestinationType
		{
			get
			{
				return this._DestinationType;
			}
			set
			{
				if ((this._DestinationType != value))
				{
					this.SendPropertyChanging();
					this._DestinationType = value;
					this.SendPropertyChanged("DestinationType");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DestinationAddress", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string DestinationAddress
		{
			get
			{
				return this._DestinationAddress;
			}
			set
			{
				if ((this._DestinationAddress != value))
				{
					this.SendPropertyChanging();
					this._DestinationAddress = value;
					this.SendPropertyChanged("DestinationAddress");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Status", DbType="Int NOT NULL")]
		public int Status
		{
			get
			{
				return this._Status;
			}
			set
			{
				if ((this._Status != value))
				{
					this.SendPropertyChanging();
					this._Status = value;
					this.SendPropertyChanged("Status");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastRunOutcome", DbType="Int")]
		public System.Nullable<int> LastRunOutcome
		{
			get
			{
				return this._LastRunOutcome;
			}
			set
			{
				if ((this._LastRunOutcome != value))
				{
					this.SendPropertyChanging();
					this._LastRunOutcome = value;
					this.SendPropertyChanged("LastRunOutcome");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_LastRun", DbType="DateTime")]
		public System.Nullable<System.DateTime> LastRun
		{
			get
			{
				return this._LastRun;
			}
			set
			{
				if ((this._LastRun != value))
				{
					this.SendPropertyChanging();
					this._LastRun = value;
					this.SendPropertyChanged("LastRun");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_NextRun", DbType="DateTime")]
		public System.Nullable<System.DateTime> NextRun
		{
			get
			{
				return this._NextRun;
			}
			set
			{
				if ((this._NextRun != value))
				{
					this.SendPropertyChanging();
					this._NextRun = value;
					this.SendPropertyChanged("NextRun");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Owner", DbType="Int NOT NULL")]
		public int OwnerUserId
		{
			get
			{
				return this._Owner;
			}
			set
			{
				if ((this._Owner != value))
				{
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._Owner = value;
					this.SendPropertyChanged("OwnerUserId");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActiveStartTime", DbType="Int NOT NULL")]
		public int ActiveStartTime
		{
			get
			{
				return this._ActiveStartTime;
			}
			set
			{
				if ((this._ActiveStartTime != value))
				{
					this.SendPropertyChanging();
					this._ActiveStartTime = value;
					this.SendPropertyChanged("ActiveStartTime");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ActiveEndTime", DbType="Int NOT NULL")]
		public int ActiveEndTime
		{
			get
			{
				return this._ActiveEndTime;
			}
			set
			{
				if ((this._ActiveEndTime != value))
				{
					this.SendPropertyChanging();
					this._ActiveEndTime = value;
					this.SendPropertyChanged("ActiveEndTime");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="FeatureSchedule_ScheduleHistory", Storage="_ScheduleHistories", ThisKey="ScheduleId", OtherKey="ScheduleId")]
		public EntitySet<ScheduleHistory> ScheduleHistories
		{
			get
			{
				return this._ScheduleHistories;
			}
			set
			{
				this._ScheduleHistories.Assign(value);
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Session_FeatureSchedule", Storage="_Session", ThisKey="ReportSessionId", OtherKey="SessionId", IsForeignKey=true)]
		public Session Session
		{
			get
			{
				return this._Session.Entity;
			}
			set
			{
				Session previousValue = this._Session.Entity;
				if (((previousValue != value) 
							|| (this._Session.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Session.Entity = null;
						previousValue.FeatureSchedules.Remove(this);
					}
					this._Session.Entity = value;
					if ((value != null))
					{
						value.FeatureSchedules.Add(this);
						this._ReportSessionId = value.SessionId;
					}
					else
					{
						this._ReportSessionId = default(int);
					}
					this.SendPropertyChanged("Session");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Feature_FeatureSchedule", Storage="_Feature", ThisKey="FeatureId", OtherKey="FeatureID", IsForeignKey=true)]
		public Feature Feature
		{
			get
			{
				return this._Feature.Entity;
			}
			set
			{
				Feature previousValue = this._Feature.Entity;
				if (((previousValue != value) 
							|| (this._Feature.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._Feature.Entity = null;
						previousValue.FeatureSchedules.Remove(this);
					}
					this._Feature.Entity = value;
					if ((value != null))
					{
						value.FeatureSchedules.Add(this);
						this._FeatureId = value.FeatureID;
					}
					else
					{
						this._FeatureId = default(int);
					}
					this.SendPropertyChanged("Feature");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_FeatureSchedule", Storage="_User", ThisKey="OwnerUserId", OtherKey="UserID", IsForeignKey=true)]
		public User User
		{
			get
			{
				return this._User.Entity;
			}
			set
			{
				User previousValue = this._User.Entity;
				if (((previousValue != value) 
							|| (this._User.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._User.Entity = null;
						previousValue.FeatureSchedules.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.FeatureSchedules.Add(this);
						this._Owner = value.UserID;
					}
					else
					{
						this._Owner = default(int);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		private void attach_ScheduleHistories(ScheduleHistory entity)
		{
			this.SendPropertyChanging();
			entity.FeatureSchedule = this;
		}
		private void detach_ScheduleHistories(ScheduleHistory entity)
		{
			this.SendPropertyChanging();
			entity.FeatureSchedule = null;
		}
	}
	/// <summary>
	/// Entity Class.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Features")]
	public class Feature : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _FeatureID;
		private string _FeatureKey;
		private string _Title;
		private string _HoverText;
		private string _Description;
		private string _Compatibility;
		private string _Url;
		private string _ReportUrl;
		private string _HelpUrl;
		private string _FeatureType;
		private System.DateTime _DateCreated;
		private System.DateTime _DateModified;
		private EntitySet<FeatureSchedule> _FeatureSchedules;
		private EntitySet<UserFeature> _UserFeatures;
		public Feature()
		{
			this._FeatureSchedules = new EntitySet<FeatureSchedule>(new Action<FeatureSchedule>(this.attach_FeatureSchedules), new Action<FeatureSchedule>(this.detach_FeatureSchedules));
			this._UserFeatures = new EntitySet<UserFeature>(new Action<UserFeature>(this.attach_UserFeatures), new Action<UserFeature>(this.detach_UserFeatures));
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeatureID", DbType="Int NOT NULL", IsPrimaryKey=true)]
		public int FeatureID
		{
			get
			{
				return this._FeatureID;
			}
			set
			{
				if ((this._FeatureID != value))
				{
					this.SendPropertyChanging();
					this._FeatureID = value;
					this.SendPropertyChanged("FeatureID");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeatureKey", DbType="NVarChar(50)")]
		public string FeatureKey
		{
			get
			{
				return this._FeatureKey;
			}
			set
			{
				if ((this._FeatureKey != value))
				{
					this.SendPropertyChanging();
					this._FeatureKey = value;
					this.SendPropertyChanged("FeatureKey");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Title", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Title
		{
			get
			{
				return this._Title;
			}
			set
			{
				if ((this._Title != value))
				{
					this.SendPropertyChanging();
					this._Title = value;
					this.SendPropertyChanged("Title");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HoverText", DbType="NVarChar(500)")]
		public string HoverText
		{
			get
			{
				return this._HoverText;
			}
			set
			{
				if ((this._HoverText != value))
				{
					this.SendPropertyChanging();
					this._HoverText = value;
					this.SendPropertyChanged("HoverText");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Description", DbType="Text NOT NULL", CanBeNull=false, UpdateCheck=UpdateCheck.Never)]
		public string Description
		{
			get
			{
				return this._Description;
			}
			set
			{
				if ((this._Description != value))
				{
					this.SendPropertyChanging();
					this._Description = value;
					this.SendPropertyChanged("Description");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Compatibility", DbType="NVarChar(50) NOT NULL", CanBeNull=false)]
		public string Compatibility
		{
			get
			{
				return this._Compatibility;
			}
			set
			{
				if ((this._Compatibility != value))
				{
					this.SendPropertyChanging();
					this._Compatibility = value;
					this.SendPropertyChanged("Compatibility");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Url", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string Url
		{
			get
			{
				return this._Url;
			}
			set
			{
				if ((this._Url != value))
				{
					this.SendPropertyChanging();
					this._Url = value;
					this.SendPropertyChanged("Url");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ReportUrl", DbType="NVarChar(250)")]
		public string ReportUrl
		{
			get
			{
				return this._ReportUrl;
			}
			set
			{
				if ((this._ReportUrl != value))
				{
					this.SendPropertyChanging();
					this._ReportUrl = value;
					this.SendPropertyChanged("ReportUrl");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_HelpUrl", DbType="NVarChar(1000)")]
		public string HelpUrl
		{
			get
			{
				return this._HelpUrl;
			}
			set
			{
				if ((this._HelpUrl != value))
				{
					this.SendPropertyChanging();
					this._HelpUrl = value;
					this.SendPropertyChanged("HelpUrl");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeatureType", DbType="NVarChar(50)")]
		public string FeatureType
		{
			get
			{
				return this._FeatureType;
			}
			set
			{
				if ((this._FeatureType != value))
				{
					this.SendPropertyChanging();
					this._FeatureType = value;
					this.SendPropertyChanged("FeatureType");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateCreated", DbType="DateTime NOT NULL")]
		public System.DateTime DateCreated
		{
			get
			{
				return this._DateCreated;
			}
			set
			{
				if ((this._DateCreated != value))
				{
					this.SendPropertyChanging();
					this._DateCreated = value;
					this.SendPropertyChanged("DateCreated");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DateModified", DbType="DateTime NOT NULL")]
		public System.DateTime DateModified
		{
			get
			{
				return this._DateModified;
			}
			set
			{
				if ((this._DateModified != value))
				{
					this.SendPropertyChanging();
					this._DateModified = value;
					this.SendPropertyChanged("DateModified");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Feature_FeatureSchedule", Storage="_FeatureSchedules", ThisKey="FeatureID", OtherKey="FeatureId")]
		public EntitySet<FeatureSchedule> FeatureSchedules
		{
			get
			{
				return this._FeatureSchedules;
			}
			set
			{
				this._FeatureSchedules.Assign(value);
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Feature_UserFeature", Storage="_UserFeatures", ThisKey="FeatureID", OtherKey="FeatureID")]
		public EntitySet<UserFeature> UserFeatures
		{
			get
			{
				return this._UserFeatures;
			}
			set
			{
				this._UserFeatures.Assign(value);
			}
		}
		public event PropertyChangingEventHandler PropertyChanging;
		public event PropertyChangedEventHandler PropertyChanged;
		protected virtual void SendPropertyChanging()
		{
			if ((this.PropertyChanging != null))
			{
				this.PropertyChanging(this, emptyChangingEventArgs);
			}
		}
		protected virtual void SendPropertyChanged(String propertyName)
		{
			if ((this.PropertyChanged != null))
			{
				this.PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
			}
		}
		private void attach_FeatureSchedules(FeatureSchedule entity)
		{
			this.SendPropertyChanging();
			entity.Feature = this;
		}
		private void detach_FeatureSchedules(FeatureSchedule entity)
		{
			this.SendPropertyChanging();
			entity.Feature = null;
		}
		private void attach_UserFeatures(UserFeature entity)
		{
			this.SendPropertyChanging();
			entity.Feature = this;
		}
		private void detach_UserFeatures(UserFeature entity)
		{
			this.SendPropertyChanging();
			entity.Feature = null;
		}
	}
	/// <summary>
	/// Entity Class.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Properties")]
	public class Property
	{
		private string _PropKey;
		private string _PropValue;
		public Property()
		{
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropKey", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string PropKey
		{
			get
			{
				return this._PropKey;
			}
			set
			{
				if ((this._PropKey != value))
				{
					this._PropKey = value;
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_PropValue", DbType="NText", UpdateCheck=UpdateCheck.Never)]
		public string PropValue
		{
			get
			{
				return this._PropValue;
			}
			set
			{
				if ((this._PropValue != value))
				{
					this._PropValue = value;
				}
			}
		}
	}
}
#pragma warning restore 1591
