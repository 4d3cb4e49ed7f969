namespace Raldatec.EMV.Common
{
    /// <summary>
    /// Cryptogram information data (tag 9F27): the kind of application cryptogram a GENERATE AC
    /// returned, in bits 8-7 of the byte.
    /// </summary>
    public enum CryptogramInformationData : byte
    {
        /// <summary>Application authentication cryptogram: transaction declined.</summary>
        Aac = 0x00,

        /// <summary>Transaction certificate: transaction approved.</summary>
        Tc = 0x40,
        TransactionCertificate = Tc,

        /// <summary>Authorisation request cryptogram: go online.</summary>
        Arqc = 0x80,
        Arqc1 = Arqc,
    }
}
