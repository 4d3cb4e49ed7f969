/*
 * Represents an e-commerce card whose PAN and expiry date are set directly by the caller rather
 * than read from track data; the entry mode is always Ecommerce. The byte helpers turn these
 * values into byte arrays through Conversion, using "F" as the right-padding digit, and return
 * null when the source value is missing. Pan is virtual, so a subclass can replace it, for example
 * with a constant null.
 */
using System;
using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    public class ECommerceCard : ICard
	{
        public string Aid { get; set; } 
        public ExpirationDate ApplicationExpiryDate { get; set; }
        public AutomatedAddressVerification AutomatedAddressVerification { get; set; }
        public Guid CardId { get; set; }
        public byte[] CvmResults { get; set; }
        public string Cvc2 { get; set; }
        public virtual string Pan { get; set; }

        /// <summary>
        /// This is computed rather than stored, so no instance can carry a different entry mode.
        /// </summary>
        public PosEntryMode PosEntryMode => PosEntryMode.Ecommerce;

        public Wallet Wallet { get; set; }

        /// <summary>
        /// return expiration date
        /// </summary>
        /// <returns></returns>
        public ExpirationDate GetApplicationExpirationDate()
        {
            return ApplicationExpiryDate;
        }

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

            // When Day is null, the last day of the month is used: for month 4 the day is 30, so
            // the formatted string ends in "0430".
            var exp = new DateTime(expDate.Year, expDate.Month, expDate.Day ?? DateTime.DaysInMonth(expDate.Year, expDate.Month));
            return Conversion.HexStringToByteArrayRightPadded(exp.ToString("yyMMdd"), "F");
        }

        /// <summary>
        /// return pan
        /// </summary>
        /// <returns></returns>
        public string GetPan()
        {
            return Pan;
        }

        /// <summary>
        /// return pan as bytearray
        /// </summary>
        /// <returns></returns>
        public byte[] GetPanBytes()
        {
            var pan = GetPan();
            // A null or empty PAN gives null rather than an empty array, so callers must check for
            // null.
            if (string.IsNullOrEmpty(pan))
            {
                return null;
            }

            return Conversion.HexStringToByteArrayRightPadded(pan, "F");
        }
    }
}
