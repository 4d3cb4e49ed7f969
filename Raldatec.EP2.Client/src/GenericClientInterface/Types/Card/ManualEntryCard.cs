using Raldatec.EP2.Common;
using Raldatec.EP2.Model.DataDictionary.Unversioned;
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Card typed in by hand. The expiry and PAN come straight from the properties, not from track
    /// data.
    /// </summary>
    public class ManualEntryCard : PinCard
	{
		public ManualEntryCard() : base(PosEntryMode.ManualSpeedPointNoPB)
		{
		}

        public ExpirationDate ApplicationExpiryDate { get; set; }
        public string Cvc2 { get; set; }

        public string Pan { get; set; }

        /// <summary>
        /// The <see cref="Common.TerminalVerificationResults"/> value
        /// </summary>
        public byte[] TerminalVerificationResults { get; set; }

        ///<summary>
        ///returns the card expires date either as string or in byte[] format
        ///</summary>
        public override ExpirationDate GetApplicationExpirationDate()
        {
            return ApplicationExpiryDate;
        }


        ///<summary>
        ///returns the pan either as string or in byte[] format
        ///</summary>
        public override string GetPan()
        {
            return Pan;
        }


        ///<summary>
        ///returns pan as bytearray
        ///</summary>
        public override byte[] GetPanBytes()
        {
            // With no PAN set, null goes straight to the conversion; there is no empty check here.
            return Conversion.HexStringToByteArrayRightPadded(GetPan(), "F");
        }
    }
}
