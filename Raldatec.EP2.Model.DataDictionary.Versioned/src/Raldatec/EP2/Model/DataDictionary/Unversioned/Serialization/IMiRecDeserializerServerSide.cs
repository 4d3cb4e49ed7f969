/*
 * Reads a reconciliation advice file request from an XDocument on the server side. A generic
 * overload fills a subtype chosen by the caller that has a parameterless constructor.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization
{
    using System.Xml.Linq;
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC;
    using Raldatec.EP2.Model.Security;

    public interface IMiRecDeserializerServerSide
    {
        ReconcilationAdviceFileRequest DeserializeRafRequest(XDocument request);

        T DeserializeRafRequest<T>(XDocument request)
            where T : ReconcilationAdviceFileRequest, new();
    }
}
