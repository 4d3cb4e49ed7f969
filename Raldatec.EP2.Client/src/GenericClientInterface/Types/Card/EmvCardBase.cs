using System;
using System.Linq;
using Raldatec.EMV.Common;
using Raldatec.EMV.Helpers;
using Raldatec.EMV.Session;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Helpers.TransactionTypeMapping;

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Base for chip cards. It keeps the application transaction counter and runs an EmvSession to
    /// produce cryptograms. The PAN and expiry come from Track2EquivalentData.
    /// </summary>
    public abstract class EmvCardBase : PinCard
    {
        #region Properties

        /// <summary>
        /// The Applicaton Transaction Counter
        /// </summary>
        public short Atc { get; set; }

        /// <summary>
        /// Returns the atc as byte array
        /// </summary>
        /// <returns></returns>
        public byte[] GetAtc()
        {
            // BitConverter uses machine byte order; reversing it gives big-endian on little-endian
            // hosts, so Atc 1 becomes 00 01.
            return Enumerable.Reverse(BitConverter.GetBytes(Atc)).ToArray();
        }

        public ExpirationDate ApplicationEffectiveDate { get; set; }
        public ApplicationInterchangeProfile ApplicationInterchangeProfile { get; set; }

        /// <summary>
        /// Gets or sets the index of the issuer master key to derivate session keys from
        /// </summary>
        public byte DerivationKeyIndex { get; set; }

        /// <summary>
        /// A one-shot override: used by the next StartTransaction and then cleared.
        /// </summary>
        private byte[] enforcedUnpredictableNumber;

        /// <summary>
        /// Gets the <see cref="EmvSession"/>
        /// </summary>
        public EmvSession CurrentEmvSession { get; private set; }

        /// <summary>
        /// The Issuer Country Code
        /// </summary>
        public short? IssuerCountryCode { get; set; }

        public byte[] IssuerMasterKeyAc { get; set; }

        /// <summary>
        /// The Pan Sequence Number
        /// </summary>
        public byte? PanSequenceNumber { get; set; }

        /// <summary>
        /// The <see cref="TerminalVerificationResults"/> value
        /// </summary>
        public TerminalVerificationResults TerminalVerificationResults { get; set; }

        /// <summary>
        /// Track2 Data
        /// </summary>
        public string Track2EquivalentData { get; set; }

        /// <summary>
        /// The <see cref="UnpredictableNumber"/> value
        /// </summary>
        public byte[] UnpredictableNumber { get; private set; }

        #endregion

        protected EmvCardBase(PosEntryMode posEntryMode) : base(posEntryMode)
        {
            // Starts with no capabilities; set ApplicationInterchangeProfile before
            // StartTransaction, because the session copies it when created.
            ApplicationInterchangeProfile = ApplicationInterchangeProfile.None;
        }

        /// <summary>
        /// EnforceNextUnpredictableNumber
        /// </summary>
        public void EnforceNextUnpredictableNumber(byte[] nextUnpredictableNumber)
        {
            // Must be exactly 4 bytes, because it is read back as a single Int32.
            if (nextUnpredictableNumber == null || nextUnpredictableNumber.Length != 4)
                throw new ArgumentException("Unpredictable number must be of a length of 4 bytes", nameof(nextUnpredictableNumber));

            enforcedUnpredictableNumber = nextUnpredictableNumber;
        }

        /// <summary>
        /// Starts an EMV session using the given <see cref="TerminalVerificationResults"/>
        /// and <see cref="CryptogramInformationData"/>.
        /// </summary>
        public void StartTransaction(CpaTerminalDataElementsForACGeneration terminalData, CryptogramInformationData cryptogramInformationData = CryptogramInformationData.Arqc1)
        {
            // The session uses the next counter value, and the other overload stores it only once
            // its checks pass, so Atc advances by one per started transaction.
            StartTransaction((short)(Atc + 1), terminalData, cryptogramInformationData);
        }

        /// <summary>
        /// Starts an EMV session using the given <see cref="TerminalVerificationResults"/>
        /// and <see cref="CryptogramInformationData"/>.
        /// </summary>
        public void StartTransaction(short atc, CpaTerminalDataElementsForACGeneration terminalData, CryptogramInformationData cryptogramInformationData = CryptogramInformationData.Arqc1)
        {
	        // Key and track data are checked before the counter or the unpredictable number
	        // change, so a failed call leaves the card state as it was.
	        if (IssuerMasterKeyAc == null)
		        throw new ApplicationException("Cannot start EMV session without IssuerMasterKeyAc.");

	        if (string.IsNullOrEmpty(Track2EquivalentData))
		        throw new ApplicationException("Cannot start EMV session without Track2EquivalentData.");

	        if (terminalData == null)
		        throw new ArgumentNullException(nameof(terminalData));

            Atc = atc;

	        // An enforced number overrides the one already in terminalData and is used only once.
	        if (enforcedUnpredictableNumber != null)
	        {
		        terminalData.UnpredictableNumber = enforcedUnpredictableNumber.ToInt32();
		        enforcedUnpredictableNumber = null;
	        }

            // Kept so that GetTerminalDataToEndSession can repeat the same number at session end.
            UnpredictableNumber = terminalData.UnpredictableNumber.ToByteArray();

            // A new session is made when none exists or one is still mid-transaction. An ended
            // session is reused, keeping its derived keys.
            if (CurrentEmvSession == null || CurrentEmvSession.TransactionOngoing)
            {
				CurrentEmvSession = new EmvSession(IssuerMasterKeyAc, DerivationKeyIndex, GetPan(), PanSequenceNumber, ApplicationInterchangeProfile);
            }

            CurrentEmvSession.StartTransaction(GetAtc(), terminalData, 0, cryptogramInformationData);
        }

        /// <summary>
        /// Finishes a transaction in the EMV session, processing the given my POI-generated issuer authentication data.
        /// </summary>
        /// <param name="issuerAuthenticationData"></param>
        /// <param name="terminalData"></param>
        /// <param name="issuerScript"></param>
        /// <param name="cryptogramInformationData"></param>
        public void EndTransaction(byte[] issuerAuthenticationData, CpaTerminalDataElementsForACGeneration terminalData, byte[] issuerScript = null, CryptogramInformationData cryptogramInformationData = CryptogramInformationData.Tc)
        {
            if (CurrentEmvSession != null && CurrentEmvSession.TransactionOngoing)
	        {
		        CurrentEmvSession.EndTransaction(issuerAuthenticationData, terminalData, cryptogramInformationData, issuerScript);
	        }
        }

        /// <summary>
        /// returns expiration date
        /// </summary>
        /// <returns></returns>
        public override ExpirationDate GetApplicationExpirationDate()
        {
            // A null result here means the track data holds no expiry date.
            var expDateString = TrackDataHelper.GetExpDateFromTrack2(Track2EquivalentData);

            if (expDateString == null)
            {
                return null;
            }

            var t = DateTime.ParseExact(expDateString, TrackDataHelper.ExpDateFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None);
            // Maps two-digit years to 2000-2099: "9912" parses as 1999 and becomes 2099.
            var year = t.Year < 2000 ? (t.Year % 100) + 2000 : t.Year;

            return new ExpirationDate
            {
                Year = (short)year,
                Month = (short)t.Month, //01 - 12
                Day = (short)DateTime.DaysInMonth(t.Year, t.Month) //01 - 31
            };
        }

        /// <summary>
        /// return pan as string
        /// </summary>
        /// <returns></returns>
        public override string GetPan()
        {
            return TrackDataHelper.GetPanFromTrack2(Track2EquivalentData);
        }

        /// <summary>
        /// return pan as bytearray
        /// </summary>
        /// <returns></returns>
        public override byte[] GetPanBytes()
        {
            return Raldatec.EP2.Common.Conversion.HexStringToByteArrayRightPadded(GetPan(), "F");
        }

        /// <summary>
        /// Each call draws a fresh random unpredictable number; StartTransaction then stores it.
        /// </summary>
        public CpaTerminalDataElementsForACGeneration GetTerminalDataToStartSession(long amountAuthorised, long? amountOther, short transactionCurrencyCode, short? terminalCountryCode, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension)
        {
            return new CpaTerminalDataElementsForACGeneration
            {
                AmountAuthorised = amountAuthorised,
                AmountOther = amountOther,
                TerminalCountryCode = terminalCountryCode,
                TransactionCurrencyCode = transactionCurrencyCode,
                TransactionDateTime = transactionDateTime.DateTime,
                TransactionType = TransactionTypeExtensionLookup.LookupByTransactionTypeExtension(transactionTypeExtension).EmvTransactionType,
                Tvr = TerminalVerificationResults,
                UnpredictableNumber = NextUnpredictableNumber(),
            };
        }

        /// <summary>
        /// values should the same as in session start 
        /// </summary>
        public CpaTerminalDataElementsForACGeneration GetTerminalDataToEndSession(long amountAuthorised, long? amountOther, short transactionCurrencyCode, short? terminalCountryCode, DateTimeOffset transactionDateTime, TransactionTypeExtension transactionTypeExtension)
        {
            // Must mirror the values used at start, but reuses the stored UnpredictableNumber.
            // This throws if no transaction was started first.
            return new CpaTerminalDataElementsForACGeneration
            {
                AmountAuthorised = amountAuthorised,
                AmountOther = amountOther,
                TerminalCountryCode = terminalCountryCode,
                TransactionCurrencyCode = transactionCurrencyCode,
                TransactionDateTime = transactionDateTime.DateTime,
                TransactionType = TransactionTypeExtensionLookup.LookupByTransactionTypeExtension(transactionTypeExtension).EmvTransactionType,
                Tvr = TerminalVerificationResults,
                UnpredictableNumber = UnpredictableNumber.ToInt32()
            };
        }

        private static int NextUnpredictableNumber()
        {
            var bytes = new byte[4];
            using (var rng = new System.Security.Cryptography.RNGCryptoServiceProvider())
            {
                rng.GetBytes(bytes);
            }
            // Clears the sign bit, so the result is always between 0 and int.MaxValue.
            return BitConverter.ToInt32(bytes, 0) & int.MaxValue;
        }
    }
}
