/*
 * A Message marked as IStreamContent whose payload is one ReconciliationAdviceFileHeader
 * container.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.MIREC
{
    public class ReconciliationAdviceFileResponse : Message, Interfaces.IStreamContent
    {
        public Container.ReconciliationAdviceFileHeader ReconciliationAdviceFileHeader { get; set; }
    }
}
