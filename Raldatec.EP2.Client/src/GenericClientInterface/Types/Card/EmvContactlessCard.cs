/*
 * Represents an EMV card whose entry mode is fixed to ContactlessMchipMSD at construction; all
 * other behaviour comes from EmvCardBase.
 */
using Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements;

namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    public class EmvContactlessCard : EmvCardBase
	{
        public EmvContactlessCard() : base(PosEntryMode.ContactlessMchipMSD)
        {
        }
    }
}
