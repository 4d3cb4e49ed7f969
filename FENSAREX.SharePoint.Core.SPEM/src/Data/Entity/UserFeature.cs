namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity {
	using System.Data.Linq;
	using System.Data.Linq.Mapping;
	using System.ComponentModel;
	using System;
	/// <summary>
	/// Entity Class.
	/// </summary>
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.UserFeatures")]
	public class UserFeature : INotifyPropertyChanging, INotifyPropertyChanged
	{
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		private int _UserFeatureID;
		private int _UserID;
		private int _FeatureID;
		private EntityRef<User> _User;
		private EntityRef<Feature> _Feature;
		public UserFeature()
		{
			this._User = default(EntityRef<User>);
			this._Feature = default(EntityRef<Feature>);
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserFeatureID", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL IDENTITY", IsPrimaryKey=true, IsDbGenerated=true)]
		public int UserFeatureID
		{
			get
			{
				return this._UserFeatureID;
			}
			set
			{
				if ((this._UserFeatureID != value))
				{
					this.SendPropertyChanging();
					this._UserFeatureID = value;
					this.SendPropertyChanged("UserFeatureID");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_UserID", DbType="Int NOT NULL")]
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
					if (this._User.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._UserID = value;
					this.SendPropertyChanged("UserID");
				}
			}
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_FeatureID", DbType="Int NOT NULL")]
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
					if (this._Feature.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.SendPropertyChanging();
					this._FeatureID = value;
					this.SendPropertyChanged("FeatureID");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="User_UserFeature", Storage="_User", ThisKey="UserID", OtherKey="UserID", IsForeignKey=true)]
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
						previousValue.UserFeatures.Remove(this);
					}
					this._User.Entity = value;
					if ((value != null))
					{
						value.UserFeatures.Add(this);
						this._UserID = value.UserID;
					}
					else
					{
						this._UserID = default(int);
					}
					this.SendPropertyChanged("User");
				}
			}
		}
		[global::System.Data.Linq.Mapping.AssociationAttribute(Name="Feature_UserFeature", Storage="_Feature", ThisKey="FeatureID", OtherKey="FeatureID", IsForeignKey=true)]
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
						previousValue.UserFeatures.Remove(this);
					}
					this._Feature.Entity = value;
					if ((value != null))
					{
						value.UserFeatures.Add(this);
						this._FeatureID = value.FeatureID;
					}
					else
					{
						this._FeatureID = default(int);
					}
					this.SendPropertyChanged("Feature");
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
	}
}
