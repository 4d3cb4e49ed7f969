namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;
	/// <summary>
	/// Entity Class.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.Users")]
	public class User : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _UserID;
		private string _Login;
		private string _DisplayName;
		private EntitySet<FeatureSchedule> _FeatureSchedules;
		private EntitySet<UserFeature> _UserFeatures;
		public User()
		{
			this._FeatureSchedules = new EntitySet<FeatureSchedule>(new Action<FeatureSchedule>(this.attach_FeatureSchedules), new Action<FeatureSchedule>(this.detach_FeatureSchedules));
			this._UserFeatures = new EntitySet<UserFeature>(new Action<UserFeature>(this.attach_UserFeatures), new Action<UserFeature>(this.detach_UserFeatures));
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int UserID
		{
			get
			{
				return this._UserID;
			}
			set
			{
				if ((this._UserID != value))
				{
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Login", DbType="NVarChar(250) NOT NULL", CanBeNull=false)]
		public string Login
		{
			get
			{
				return this._Login;
			}
			set
			{
				if ((this._Login != value))
				{
					this.SendPropertyChanging();
					this._Login = value;
					this.SendPropertyChanged("Login");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_DisplayName", DbType="NVarChar(250)")]
		public string DisplayName
		{
			get
			{
				return this._DisplayName;
			}
			set
			{
				if ((this._DisplayName != value))
				{
					this.SendPropertyChanging();
					this._DisplayName = value;
					this.SendPropertyChanged("DisplayName");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_FeatureSchedule", Storage="_FeatureSchedules", ThisKey="UserID", OtherKey="OwnerUserId")]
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
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_UserFeature", Storage="_UserFeatures", ThisKey="UserID", OtherKey="UserID")]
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
			entity.User = this;
		}
		private void detach_FeatureSchedules(FeatureSchedule entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
		private void attach_UserFeatures(UserFeature entity)
		{
			this.SendPropertyChanging();
			entity.User = this;
		}
		private void detach_UserFeatures(UserFeature entity)
		{
			this.SendPropertyChanging();
			entity.User = null;
		}
	}
}
