namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    /// <summary>
    /// Chip card read through the contact interface.
    /// </summary>
    public class EmvContactCard : EmvCardBase
	{
        public EmvContactCard() : base(Model.DataDictionary.Unversioned.DataElements.PosEntryMode.SCAPPWithoutCVVOrICVV)
        {
        }

        /// <summary>
        /// The ServiceCode
        /// last data element in track2
        /// </summary>
        public short? ServiceCode { get; set; }
    }
}
