using System;
using System.Data;
using System.Linq.Expressions;
using System.Data.Linq.Mapping;
using FENSAREX.SharePoint.Core.SPEM.Extensions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// SPERR_Error Table
    /// </summary>
    public class Error
    {
        /// <summary>
        /// Database Table Records ID.
        /// </summary>
        public long ID { get; set; }

        /// <summary>
        /// User's SystemID
        /// </summary>
        public int UserID { get; set; }

        /// <summary>
        /// User's Login.
        /// </summary>
        public string Login { get; set; }

        /// <summary>
        /// The Source of the error.
        /// </summary>
        public string Source { get; set; }

        /// <summary>
        /// The error message.
        /// </summary>
        public string Message { get; set; }

        /// <summary>
        /// The StackTrace of the error.
        /// </summary>
        public string StackTrace { get; set; }

        /// <summary>
        /// The date the error was created.
        /// </summary>
        public DateTime DateCreated { get; set; }

        /// <summary>
        /// Constructors data object based on the datarows getting passed in.
        /// </summary>
        /// <param name="dataRow"></param>
        public Error(DataRow dataRow)
        {
            // Reads the row by column name, so the query must return these column names.
            this.ID = dataRow.GetLongValue("ErrorID");
            this.UserID = dataRow.GetIntValue("UserID");
            this.Login = dataRow.GetStringValue("Login");
            this.Source = dataRow.GetStringValue("Source");
            this.Message = dataRow.GetStringValue("Message");
            this.StackTrace = dataRow.GetStringValue("StackTrace");
            // The Get*Value helpers decide what a DBNull becomes.
            this.DateCreated = dataRow.GetDateTimeValue("DateCreated");
        }
    }
}
