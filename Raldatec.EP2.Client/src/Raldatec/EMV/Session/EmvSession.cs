using System;
using System.Globalization;
using System.Linq;
using Org.BouncyCastle.Crypto.Engines;
using Org.BouncyCastle.Crypto.Macs;
using Org.BouncyCastle.Crypto.Paddings;
using Org.BouncyCastle.Crypto.Parameters;
using Raldatec.EMV.Common;
using Raldatec.EMV.Helpers;
using Raldatec.EP2.Common;

namespace Raldatec.EMV.Session
{
    /// <summary>
    /// The card side of an EMV transaction, as a simulated chip computes it: the ICC master key
    /// is derived from the issuer master key and the PAN (EMV Book 2, A1.4 option A), a session
    /// key per transaction from the ATC and the unpredictable number (A1.3), and each application
    /// cryptogram is the ISO 9797-1 algorithm 3 MAC over the terminal data, AIP, ATC and card
    /// verification results.
    /// </summary>
    public class EmvSession
    {
        private const byte CryptogramVersionNumber = 0x0A;

        private readonly byte[] iccMasterKey;
        private readonly byte derivationKeyIndex;
        private readonly ApplicationInterchangeProfile applicationInterchangeProfile;
        private byte[] atc;
        private byte[] sessionKey;
        private byte cardVerificationResults;
        private byte issuerScriptCommandCounter;

        public EmvSession(byte[] issuerMasterKeyAc, byte derivationKeyIndex, string pan, byte? panSequenceNumber, ApplicationInterchangeProfile applicationInterchangeProfile)
        {
            this.derivationKeyIndex = derivationKeyIndex;
            this.applicationInterchangeProfile = applicationInterchangeProfile;

            // Y: the rightmost 16 digits of PAN and PAN sequence number (00 when absent).
            var digits = (pan + (panSequenceNumber ?? 0).ToString("00", CultureInfo.InvariantCulture)).PadLeft(16, '0');
            var y = Conversion.HexStringToByteArray(digits.Substring(digits.Length - 16));
            iccMasterKey = Encrypt(issuerMasterKeyAc, y).Concat(Encrypt(issuerMasterKeyAc, y.Select(b => (byte)(b ^ 0xFF)).ToArray())).ToArray();
        }

        /// <summary>
        /// Cryptogram of the first GENERATE AC.
        /// </summary>
        public byte[] Ac1 { get; private set; }

        /// <summary>
        /// Cryptogram of the second GENERATE AC.
        /// </summary>
        public byte[] Ac2 { get; private set; }

        /// <summary>
        /// Kind of the last cryptogram.
        /// </summary>
        public CryptogramInformationData CryptogramInformationData { get; private set; }

        /// <summary>
        /// Length, derivation key index, cryptogram version and the four byte card verification
        /// results of the last cryptogram.
        /// </summary>
        public byte[] IssuerApplicationData { get; private set; }

        /// <summary>
        /// True between an ARQC and the second GENERATE AC.
        /// </summary>
        public bool TransactionOngoing { get; private set; }

        /// <summary>
        /// First GENERATE AC. An ARQC leaves the transaction open for the issuer's answer; a TC or
        /// AAC ends it at once.
        /// </summary>
        public void StartTransaction(byte[] atc, CpaTerminalDataElementsForACGeneration terminalData, byte issuerScriptCommandCounter, CryptogramInformationData cryptogramInformationData)
        {
            this.atc = atc;
            this.issuerScriptCommandCounter = issuerScriptCommandCounter;
            var un = terminalData.UnpredictableNumber.ToByteArray();
            sessionKey = Encrypt(iccMasterKey, atc.Concat(new byte[] { 0xF0, 0x00 }).Concat(un).ToArray())
                .Concat(Encrypt(iccMasterKey, atc.Concat(new byte[] { 0x0F, 0x00 }).Concat(un).ToArray())).ToArray();

            // Bits 6-5 of the verification results: kind of the first cryptogram.
            cardVerificationResults = (byte)(((byte)cryptogramInformationData >> 6) << 4);
            Ac1 = GenerateAc(terminalData, cryptogramInformationData);
            TransactionOngoing = cryptogramInformationData == CryptogramInformationData.Arqc;
        }

        /// <summary>
        /// Second GENERATE AC. Issuer authentication data whose ARPC does not match the first
        /// cryptogram turns the requested TC into an AAC.
        /// </summary>
        public void EndTransaction(byte[] issuerAuthenticationData, CpaTerminalDataElementsForACGeneration terminalData, CryptogramInformationData cryptogramInformationData, byte[] issuerScript)
        {
            if (issuerAuthenticationData != null && issuerAuthenticationData.Length >= 10)
            {
                // ARPC = 3DES(session key, ARQC XOR authorisation response code padded to 8 bytes).
                var arc = issuerAuthenticationData.Skip(8).Take(2).Concat(new byte[6]).ToArray();
                var arpc = Encrypt(sessionKey, Ac1.Select((b, i) => (byte)(b ^ arc[i])).ToArray());
                if (!arpc.SequenceEqual(issuerAuthenticationData.Take(8)))
                    cryptogramInformationData = CryptogramInformationData.Aac;
            }

            if (issuerScript != null)
                issuerScriptCommandCounter++;

            // Bits 8-7: kind of the second cryptogram.
            cardVerificationResults = (byte)((cardVerificationResults & 0x3F) | (((byte)cryptogramInformationData >> 6) << 6));
            Ac2 = GenerateAc(terminalData, cryptogramInformationData);
            TransactionOngoing = false;
        }

        private byte[] GenerateAc(CpaTerminalDataElementsForACGeneration terminalData, CryptogramInformationData cryptogramInformationData)
        {
            CryptogramInformationData = cryptogramInformationData;
            var cvr = new byte[] { 0x03, cardVerificationResults, (byte)(issuerScriptCommandCounter << 4), 0x00 };
            IssuerApplicationData = new byte[] { 0x06, derivationKeyIndex, CryptogramVersionNumber }.Concat(cvr).ToArray();

            var data = Bcd(terminalData.AmountAuthorised, 6)
                .Concat(Bcd(terminalData.AmountOther ?? 0, 6))
                .Concat(Bcd(terminalData.TerminalCountryCode ?? 0, 2))
                .Concat(Raldatec.EMV.Common.ExtensionMethods.ToBigEndian((ulong)terminalData.Tvr, 5))
                .Concat(Bcd(terminalData.TransactionCurrencyCode, 2))
                .Concat(Conversion.HexStringToByteArray(terminalData.TransactionDateTime.ToString("yyMMdd", CultureInfo.InvariantCulture)))
                .Concat(new[] { terminalData.TransactionType })
                .Concat(terminalData.UnpredictableNumber.ToByteArray())
                .Concat(applicationInterchangeProfile.ToByteArray())
                .Concat(atc)
                .Concat(cvr)
                .ToArray();
            var mac = new ISO9797Alg3Mac(new DesEngine(), new ISO7816d4Padding());
            mac.Init(new KeyParameter(sessionKey));
            mac.BlockUpdate(data, 0, data.Length);
            var result = new byte[mac.GetMacSize()];
            mac.DoFinal(result, 0);
            return result;
        }

        private static byte[] Bcd(long value, int length)
        {
            return Conversion.HexStringToByteArray(value.ToString(CultureInfo.InvariantCulture).PadLeft(length * 2, '0'));
        }

        /// <summary>
        /// Triple DES (two key) of one block. Issuer test keys are often weak DES keys (the
        /// default one is all zeros), which the framework's DES refuses, so the block cipher of
        /// BouncyCastle is used.
        /// </summary>
        private static byte[] Encrypt(byte[] key, byte[] block)
        {
            var engine = new DesEdeEngine();
            engine.Init(true, new KeyParameter(key));
            var result = new byte[8];
            engine.ProcessBlock(block, 0, result, 0);
            return result;
        }
    }
}
