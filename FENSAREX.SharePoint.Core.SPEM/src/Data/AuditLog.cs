using System;
using System.Data;
using System.Data.SqlTypes;

using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    ///     Represents a single record in the SPEM AuditLog table.
    /// </summary>
    public class AuditLog
    {
        #region Constructors

        /// <summary>
        ///     Initializes a new instance of the AuditLog class.
        /// </summary> 
        /// <param name="dataRow">DataRow</param>
        public AuditLog(DataRow dataRow)
        {
            // Initialize the properties to their "blank" nonvalues so that we know what has a value and what does not
            ID = -1;
            // -1 is the "no value" marker for IDs; the assignments below overwrite it with
            // whatever the row helpers return for a missing or null column.
            UserID = -1;
            FeatureID = -1;
            // SqlDateTime.MinValue is the earliest date SQL Server's datetime type holds, so it
            // marks "no date" without going below what the database can store.
            DateCreated = SqlDateTime.MinValue.Value;

            // ID comes from the "ErrorID" column, not an AuditLog ID column, so the query feeding
            // this row must return that column name.
            ID = dataRow.GetLongValue("ErrorID");
            UserID = dataRow.GetIntValue("UserID");
            Login = dataRow.GetStringValue("Login");
            FeatureID = dataRow.GetIntValue("FeatureID");
            // Feature holds the "Title" column, which the source query must supply alongside
            // FeatureID.
            Feature = dataRow.GetStringValue("Title");
            AuditData = dataRow.GetStringValue("AuditData");
            DateCreated = dataRow.GetDateTimeValue("DateCreated");
        }

        #endregion

        #region Member Variables
        #endregion

        #region Properties    

        /// <summary>
        ///     Gets AuditLogID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        ///     Gets UserID.
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        ///     Gets Login.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        ///     Gets FeatureID.
        /// </summary>
        public int FeatureID { get; set; }

        /// <summary>
        ///     Gets Feature.
        /// </summary>
        public string Feature { get; set; }

        /// <summary>
        ///     Gets AuditData.
        /// </summary>
        public string AuditData { get; set; }

        /// <summary>
        ///     Gets DateCreated.
        /// </summary>
        public DateTime DateCreated { get; set; }

        #endregion    
    }
}
