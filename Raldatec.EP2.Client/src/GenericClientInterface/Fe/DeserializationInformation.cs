using Raldatec.EP2.Model.DataDictionary;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Serialization;

namespace Raldatec.EP2.Client.GenericClientInterface.Fe
{
    /// <summary>
    /// Class for holding meta data during deserialization process.
    /// </summary>
    public class DeserializationInformation
    {
        /// <summary>
        /// Holds the authorization conversation which this deserialization is run in.
        /// </summary>
        public Types.AuthorisationConversation AuthorisationConversation { get; set; }

        /// <summary>
        /// Serializer used in deserializing process.
        /// </summary>
        public IFeSerializerClientSide Serializer { get; set; }
    }
}
