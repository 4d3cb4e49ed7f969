using System;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Common;
using Raldatec.EP2.Common.Security;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Base for cards that can carry a PIN. It turns the PIN and PAN into a PIN block and formats
    /// the expiry date.
    /// </summary>
    public abstract class PinCard : ICard, ICanAuthoriseOffline
	{
        public string Aid { get; set; }

        /// <summary>
        /// Specifies if telium should perform offline authorisation after processing a transaction.
        /// </summary>
        public bool AuthoriseOffline { get; set; }
        public Guid CardId { get; set; }
        /// <summary>
        /// The CVM Results returned by the card. This should only be required in EMV.
        /// </summary>
        public byte[] CvmResults { get; set; }
        /// <summary>
        /// To notify telium whether the offline approval succeeded or failed.
        /// </summary>
        public bool IsOfflineApproved { get; set; }

        public string Pin { get; set; }

        /// <summary>
        /// The card's PosEntryMode 
        /// </summary>
        public PosEntryMode PosEntryMode { get; }

        public abstract ExpirationDate GetApplicationExpirationDate();

        /// <summary>
        /// returns expiration date as bytearray
        /// </summary>
        /// <returns></returns>
        public virtual byte[] GetApplicationExpirationDateBytes()
        {
            var expDate = GetApplicationExpirationDate();
            if (expDate == null)
            {
                return null;
            }

            // With no day given, the last day of the month is used, as in ECommerceCard.
            var exp = new DateTime(expDate.Year, expDate.Month, expDate.Day ?? DateTime.DaysInMonth(expDate.Year, expDate.Month));
            return Conversion.HexStringToByteArrayRightPadded(exp.ToString("yyMMdd"), "F");
        }

        protected PinCard(PosEntryMode posEntryMode)
        {
            PosEntryMode = posEntryMode;
        }


        ///<summary>
        ///returns the pan either as string or in byte[] format
        ///</summary>
        public abstract string GetPan();

        ///<summary>
        ///returns the pinblock in byte[] format
        ///</summary>
        public byte[] GetPinBlock()
		{
			// Uses the PAN from the subclass, so for chip and magstripe cards it comes from track
			// data.
			return GetPinBlock(Pin, GetPan());
		}

        ///<summary>
        ///returns the pinblock in byte[] format
        ///</summary>
        public static byte[] GetPinBlock(string pin, string pan)
		{
			// A null or empty PIN gives no PIN block instead of throwing.
			if (string.IsNullOrEmpty(pin))
			{
				return null;
			}
			// Random source passed in for the PIN block; it is not disposed here.
			return Ep2Cryptography.GetPinBlock(new System.Security.Cryptography.RNGCryptoServiceProvider(), pin, pan);
		}


        ///<summary>
        ///returns pan as byte array
        ///</summary>
        public abstract byte[] GetPanBytes();
    }
}
