using System;

namespace FENSAREX.SharePoint.Core.SPEM.Data.Entity
{
	/// <summary>
	/// Result row of dbo.CreateScheduleSessionFromExistingSession: the id of the new session.
	/// </summary>
	public partial class CreateScheduleSessionFromExistingSessionResult
	{
		private System.Nullable<int> _Column1;
		public CreateScheduleSessionFromExistingSessionResult()
		{
		}
		[global::System.Data.Linq.Mapping.ColumnAttribute(Storage="_Column1", Name="", DbType="Int")]
		public System.Nullable<int> Column1
		{
			get
			{
				return this._Column1;
			}
			set
			{
				if ((this._Column1 != value))
				{
					this._Column1 = value;
				}
			}
		}
	}
}
