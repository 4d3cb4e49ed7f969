namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums
{
    using System;

    /// <summary>
    /// Describes the reception/transmission direction of the data
    /// </summary>
    [Flags]
    public enum Direction
    {
        /// <summary>
        /// Inbound
        /// </summary>
        In = 1,

        /// <summary>
        /// Outbound
        /// </summary>
        Out = 2,

        /// <summary>
        /// Any direction
        /// </summary>        
        Any = In | Out
    }
}
