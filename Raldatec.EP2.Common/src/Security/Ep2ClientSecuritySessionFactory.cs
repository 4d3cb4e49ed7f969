/*
 * Checks the session inputs and creates a client session that shares this factory's random number
 * generator and cryptography instance.
 */
using System;
using System.Security.Cryptography;
using Raldatec.EP2.Common.Security.KeyManagement;

namespace Raldatec.EP2.Common.Security
{
    public class Ep2ClientSecuritySessionFactory : IEp2ClientSecuritySessionFactory
    {
        readonly RandomNumberGenerator randomNumberGenerator;
        readonly IEp2Cryptography ep2Cryptography;
        /// <summary>
        /// Neither argument is checked here. A null becomes an ArgumentNullException only when the
        /// session constructor runs.
        /// </summary>
        public Ep2ClientSecuritySessionFactory(RandomNumberGenerator randomNumberGenerator, IEp2Cryptography ep2Cryptography)
        {
            this.randomNumberGenerator = randomNumberGenerator;
            this.ep2Cryptography = ep2Cryptography;
        }

        /// <summary>
        /// Each call creates a new session with a new random session key and its own cryptogram.
        /// </summary>
        public IEp2ClientSecuritySession StartClientSession(int ep2Version, Ep2KeyIdentifier receiverPublicKey, byte[] componentSecret, string senderIdentifier)
        {
            if (receiverPublicKey == null)
                throw new ArgumentNullException(nameof(receiverPublicKey));
            if (componentSecret == null)
                throw new ArgumentNullException(nameof(componentSecret));
            if(string.IsNullOrEmpty(senderIdentifier))
                throw new ArgumentException("senderIdentifier cannot be null or empty", nameof(senderIdentifier));


            return new Ep2ClientSecuritySession(ep2Version, receiverPublicKey, componentSecret, senderIdentifier, ep2Cryptography, randomNumberGenerator);
        }
    }
}
