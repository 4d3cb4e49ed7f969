/*
 * Mutable holder of the eight RSA byte arrays. It can be created empty, copied from another
 * IRSAKey or taken from an RSAParameters value.
 */
using System.Security.Cryptography;

namespace Raldatec.EP2.Common.Security.KeyManagement
{
    public class RSAKey : IRSAKey
    {
        public RSAKey()
        {

        }
        /// <summary>
        /// Stores whatever arrays the source's getters return, each part under the same name.
        /// </summary>
        public RSAKey(IRSAKey rsaKey)
        {
            D = rsaKey.D;
            DP = rsaKey.DP;
            DQ = rsaKey.DQ;
            Exponent = rsaKey.Exponent;
            InverseQ = rsaKey.InverseQ;
            Modulus = rsaKey.Modulus;
            P = rsaKey.P;
            Q = rsaKey.Q;
        }

        /// <summary>
        /// Only the array references are taken from the RSAParameters struct, so the new key and
        /// the struct share the same byte arrays.
        /// </summary>
        public RSAKey(RSAParameters rsaKey)
        {
            D = rsaKey.D;
            DP = rsaKey.DP;
            DQ = rsaKey.DQ;
            Exponent = rsaKey.Exponent;
            InverseQ = rsaKey.InverseQ;
            Modulus = rsaKey.Modulus;
            P = rsaKey.P;
            Q = rsaKey.Q;
        }

        public byte[] D {get;set;}
        public byte[] DP {get;set;}
        public byte[] DQ {get;set;}
        public byte[] Exponent {get;set;}
        public byte[] InverseQ {get;set;} 
        public byte[] Modulus {get;set;}
        public byte[] P {get;set;}
        public byte[] Q {get; set;}
    }
}
