using Raldatec.EP2.Common.Security.KeyManagement;

namespace Raldatec.EP2.Common.Security
{
    public interface IEp2ClientSecuritySessionFactory
    {
        IEp2ClientSecuritySession StartClientSession(int ep2Version, Ep2KeyIdentifier receiverPublicKey, byte[] componentSecret, string senderIdentifier);
    }
}
