using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Data.Linq;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;
namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity
{
	[global::System.Data.Linq.Mapping.TableAttribute(Name="dbo.ScheduleHistory")]
	public partial class ScheduleHistory : INotifyPropertyChanging, INotifyPropertyChanged
	{
		
		/// <summary>
		/// One shared instance with an empty property name is used for every changing event.
		/// </summary>
		private static PropertyChangingEventArgs emptyChangingEventArgs = new PropertyChangingEventArgs(String.Empty);
		
		private int _ScheduleHistoryId;
		
		private int _ScheduleId;
		
		private System.DateTime _ExecutionDate;
		
		private int _Outcome;
		
		private int _Duration;
		
		private string _Message;
		
		/// <summary>
		/// Starts unloaded. HasLoadedOrAssignedValue stays false until the parent is loaded or
		/// assigned, and the ScheduleId guard depends on that flag.
		/// </summary>
		private EntityRef<FeatureSchedule> _FeatureSchedule;
		
    #region Extensibility Method Definitions
    /// <summary>
    /// Called when this instance is created.
    /// </summary>
    partial void OnCreated();

    /// <summary>
    /// Called when [schedule history id changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnScheduleHistoryIdChanging(int value);

    /// <summary>
    /// Called when [schedule history id changed].
    /// </summary>
    partial void OnScheduleHistoryIdChanged();

    /// <summary>
    /// Called when [schedule id changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnScheduleIdChanging(int value);

    /// <summary>
    /// Called when [schedule id changed].
    /// </summary>
    partial void OnScheduleIdChanged();

    /// <summary>
    /// Called when [execution date changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnExecutionDateChanging(System.DateTime value);

    /// <summary>
    /// Called when [execution date changed].
    /// </summary>
    partial void OnExecutionDateChanged();

    /// <summary>
    /// Called when [outcome changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnOutcomeChanging(int value);

    /// <summary>
    /// Called when [outcome changed].
    /// </summary>
    partial void OnOutcomeChanged();

    /// <summary>
    /// Called when [duration changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnDurationChanging(int value);

    /// <summary>
    /// Called when [duration changed].
    /// </summary>
    partial void OnDurationChanged();

    /// <summary>
    /// Called when [message changing].
    /// </summary>
    /// <param name="value"> The value. </param>
    partial void OnMessageChanging(string value);

    /// <summary>
    /// Called when [message changed].
    /// </summary>
    partial void OnMessageChanged();
    #endregion

		public ScheduleHistory()
		{
			this._FeatureSchedule = default(EntityRef<FeatureSchedule>);
			OnCreated();
		}
		
		/// <summary>
		/// IsDbGenerated makes LINQ to SQL leave this out of the insert and read it back
		/// afterwards. It is 0 on a new, unsubmitted row.
		/// </summary>
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduleHistoryId", AutoSync=AutoSync.OnInsert, DbType="Int NOT NULL", IsPrimaryKey=true, IsDbGenerated=true)]
		public int ScheduleHistoryId
		{
			get
			{
				return this._ScheduleHistoryId;
			}
			set
			{
				if ((this._ScheduleHistoryId != value))
				{
					this.OnScheduleHistoryIdChanging(value);
					this.SendPropertyChanging();
					this._ScheduleHistoryId = value;
					this.SendPropertyChanged("ScheduleHistoryId");
					this.OnScheduleHistoryIdChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the schedule id.
    /// </summary>
    /// <value> The schedule id. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ScheduleId", DbType="Int NOT NULL")]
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
					// Once FeatureSchedule is loaded or assigned, ScheduleId can no longer be set
					// directly and this throws. The key must then be changed through
					// FeatureSchedule. SaveScheduleHistory sets ScheduleId on a fetched row, which
					// only works while that association has not been touched.
					if (this._FeatureSchedule.HasLoadedOrAssignedValue)
					{
						throw new System.Data.Linq.ForeignKeyReferenceAlreadyHasValueException();
					}
					this.OnScheduleIdChanging(value);
					this.SendPropertyChanging();
					this._ScheduleId = value;
					this.SendPropertyChanged("ScheduleId");
					this.OnScheduleIdChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the execution date.
    /// </summary>
    /// <value> The execution date. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_ExecutionDate", DbType="DateTime NOT NULL")]
		public System.DateTime ExecutionDate
		{
			get
			{
				return this._ExecutionDate;
			}
			set
			{
				if ((this._ExecutionDate != value))
				{
					this.OnExecutionDateChanging(value);
					this.SendPropertyChanging();
					this._ExecutionDate = value;
					this.SendPropertyChanged("ExecutionDate");
					this.OnExecutionDateChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the outcome.
    /// </summary>
    /// <value> The outcome. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Outcome", DbType="Int NOT NULL")]
		public int Outcome
		{
			get
			{
				return this._Outcome;
			}
			set
			{
				if ((this._Outcome != value))
				{
					this.OnOutcomeChanging(value);
					this.SendPropertyChanging();
					this._Outcome = value;
					this.SendPropertyChanged("Outcome");
					this.OnOutcomeChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the duration.
    /// </summary>
    /// <value> The duration. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Duration", DbType="Int NOT NULL")]
		public int Duration
		{
			get
			{
				return this._Duration;
			}
			set
			{
				// Whole seconds, matching the truncating cast in SaveScheduleHistory.
				if ((this._Duration != value))
				{
					this.OnDurationChanging(value);
					this.SendPropertyChanging();
					this._Duration = value;
					this.SendPropertyChanged("Duration");
					this.OnDurationChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the message.
    /// </summary>
    /// <value> The message. </value>
    [global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Message", DbType="VarChar(MAX) NOT NULL", CanBeNull=false)]
		public string Message
		{
			get
			{
				return this._Message;
			}
			set
			{
				// The column is NOT NULL with CanBeNull=false. A null message is not caught here
				// and fails when changes are submitted.
				if ((this._Message != value))
				{
					this.OnMessageChanging(value);
					this.SendPropertyChanging();
					this._Message = value;
					this.SendPropertyChanged("Message");
					this.OnMessageChanged();
				}
			}
		}

    /// <summary>
    /// Gets or sets the feature schedule.
    /// </summary>
    /// <value> The feature schedule. </value>
    [global::System.Data.Linq.Mapping.AssociationAttribute(Name="FeatureSchedule_ScheduleHistory", Storage="_FeatureSchedule", ThisKey="ScheduleId", OtherKey="ScheduleId", IsForeignKey=true)]
		public FeatureSchedule FeatureSchedule
		{
			get
			{
				return this._FeatureSchedule.Entity;
			}
			set
			{
				// Keeps both sides in step. The row is removed from the old parent's
				// ScheduleHistories, added to the new parent's set, and the key is copied. The
				// condition also passes when nothing was loaded yet, so even assigning null marks
				// the reference as assigned.
				FeatureSchedule previousValue = this._FeatureSchedule.Entity;
				if (((previousValue != value) 
							|| (this._FeatureSchedule.HasLoadedOrAssignedValue == false)))
				{
					this.SendPropertyChanging();
					if ((previousValue != null))
					{
						this._FeatureSchedule.Entity = null;
						previousValue.ScheduleHistories.Remove(this);
					}
					this._FeatureSchedule.Entity = value;
					if ((value != null))
					{
						value.ScheduleHistories.Add(this);
						// Writes the field directly so the guard in the ScheduleId setter is
						// bypassed. No ScheduleId change hooks run.
						this._ScheduleId = value.ScheduleId;
					}
					else
					{
						// Clearing the parent sets the key to 0.
						this._ScheduleId = default(int);
					}
					this.SendPropertyChanged("FeatureSchedule");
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
