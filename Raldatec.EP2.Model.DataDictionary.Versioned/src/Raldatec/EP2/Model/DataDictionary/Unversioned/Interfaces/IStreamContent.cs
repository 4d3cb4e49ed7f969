namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Interfaces
{
    /// <summary>
    /// Marks the unversioned containers and messages that a streamed file (data submission, RAF) holds.
    /// </summary>
    public interface IStreamContent
    {
    }
}
