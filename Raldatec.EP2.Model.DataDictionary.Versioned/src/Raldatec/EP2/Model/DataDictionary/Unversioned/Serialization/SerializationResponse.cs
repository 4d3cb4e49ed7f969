/*
 * Pairs an XDocument with a list of EncryptedDataElementExpanded entries that go with it; either
 * property may be null.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using Raldatec.EP2.Model.Security;

namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    public class SerializationResponse
    {
        public XDocument Xml { get; set; }
        public IList<EncryptedDataElementExpanded> EncryptedFields { get; set; }
    }
}
