/*
 * Exception for one invalid data element, flagging whether the element was missing rather than
 * holding a bad value.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned
{
    internal class InvalidDataElementException : Exception
    {
        public bool ElementMissing { get; set; }

        internal InvalidDataElementException(string message, bool elementMissing) : base(message)
        {
            this.ElementMissing = elementMissing;
        }
    }
}
