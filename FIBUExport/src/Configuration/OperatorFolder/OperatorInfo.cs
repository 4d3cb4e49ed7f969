using System;
using System.Text;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.OperatorFolder
{
    /// <summary>
    /// The OperatorInfo is the attribute all operators must have if they are to be found by the
    /// <ref>OperatorHelper</ref>
    /// </summary>
    [AttributeUsage(AttributeTargets.Class)]
    public class OperatorInfo : Attribute
    {
        /// <summary>
        /// displayName and description hold resource keys, not text. They are looked up on every
        /// property read, so the UI shows the current language.
        /// </summary>
        private string displayName;
        /// <summary>
        /// Kept exactly as written. OperatorHelper compares it case-insensitively, so the mixed
        /// casing in the attributes does not matter.
        /// </summary>
        private string guid;
        private string description;
        private bool valueRequired = true;

        /// <summary>
        /// The constructor for operators is required by the guid, displayname and description
        /// </summary>
        /// <param name="guid">unique id</param>
        /// <param name="displayName">display name for UI</param>
        /// <param name="description">description of class</param>
        /// <param name="valueRequired">if the value parameter of this operator is required for the comparison</param>
        public OperatorInfo(string guid, string displayName, string description, bool valueRequired)
        {
            this.guid = guid;
            this.displayName = displayName;
            this.description = description;
            // false for operators that ignore the compare value, such as AnyOperator and
            // NoneOperator.
            this.valueRequired = valueRequired;
        }

        /// <summary>
        /// The UI display name
        /// </summary>
        public string DisplayName
        {
            get { return Resource.GetString(this.displayName); }
        }

        /// <summary>
        /// The guid
        /// </summary>
        public string Guid
        {
            get { return this.guid; }
        }

        /// <summary>
        /// The description
        /// </summary>
        public string Description
        {
            get { return Resource.GetString(this.description); }
        }

        /// <summary>
        /// Flag marks if the value paramter must be set for this operator
        /// </summary>
        public bool ValueRequired
        {
            get { return valueRequired; }
        }
    }
}
