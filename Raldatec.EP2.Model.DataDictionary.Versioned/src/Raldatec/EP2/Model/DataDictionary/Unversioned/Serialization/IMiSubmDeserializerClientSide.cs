/*
 * Client side reader for the data submission file acknowledgement, taken from an XDocument;
 * instances come per EP2 version from GetMiSubmDeserializer.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System.Xml.Linq;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MISUBM;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public interface IMiSubmDeserializerClientSide
    {
        DataSubmissionFileAck DeserializeDataSubmissionFileAck(XDocument response);
    }
}
