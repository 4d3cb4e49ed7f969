/*
 * Lookups by key type, passed into GetDataElementsForDecryption; each takes a nullable key type,
 * and the returned index may be null.
 */
namespace Raldatec.EP2.Model.ModelRepository.Contract
{
    using Raldatec.EP2.Model.Security;

    public interface IKeyInfoProvider
    {
        byte? GetKeyIndex(KeyType? keyType);
        string GetReencryptionZoneName(KeyType? keyType);
        object GetReencryptionAdditionalInformation(KeyType? keyType);
    }
}
