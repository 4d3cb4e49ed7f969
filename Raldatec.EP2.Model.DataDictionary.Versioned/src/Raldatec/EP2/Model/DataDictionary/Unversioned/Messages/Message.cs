/*
 * Abstract base of every message class here, carrying the spec version, message number and a
 * string-keyed Ep2Extension dictionary that stays null until assigned.
 */
using System.Collections.Generic;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.Extensions;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages
{
    public abstract class Message
    {
        public string Ep2SpecVersion { get; set; }
        public short MessageNumber { get; set; }
        public Dictionary<string, Ep2Extension> Ep2Extensions { get; set; }
    }
}
