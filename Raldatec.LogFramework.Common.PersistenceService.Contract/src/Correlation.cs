/*
 * Data contract for one correlation entry, serialized under the wire names CorrelationType and
 * CorrelationKey and rendered as a single line for diagnostics.
 */
using System;
using System.Runtime.Serialization;

namespace Raldatec.LogFramework.Common.PersistenceService.Contract
{
    [DataContract(Name = "Correlation", Namespace = "http://schemas.raldatec.com/ALF/V1")]
    public class Correlation
    {
        [DataMember(Name = "CorrelationType")]
        public string Type { get; set; }

        [DataMember(Name = "CorrelationKey")]
        public string Key { get; set; }

        public override string ToString()
        {
            return $"Correlation -- Type: {Type}, Key: {Key}";
        }
    }
}
