/*
 * Marks a class as an EP2 request message and carries the streaming and encoding settings that
 * Ep2RequestMessageInfo copies from it.
 */
using System;

namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false)]
    public class Ep2RequestMessageAttribute : Attribute
    {
        public bool FirstMessageOfSession { get; set; }
        public bool ProcessRequestAsStream { get; set; }
        public bool ProcessResponseAsStream { get; set; }
        public Enums.Ep2EncodingInformation EncodingInformation { get; set; }
    }
}
