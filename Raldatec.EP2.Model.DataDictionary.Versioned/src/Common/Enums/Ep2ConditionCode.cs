namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums
{
    /// <summary>
    /// Describes the condition code of a data element.
    /// </summary>
    public enum Ep2ConditionCode
    {
        /// <summary>
        /// Optional data element.
        /// </summary>
        Optional = 0,

        /// <summary>
        /// Mandatory data element.
        /// </summary>
        Mandatory = 1,

        /// <summary>
        /// Mandatory data element within a tag
        /// </summary>
        TagMandatory = 2
    }
}
