using System.IO;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks
{
    /// <summary>
    /// The life cycle of a hook consists of three hook points.
    /// The right time for transformation of requests (<see cref="HookPoint.AfterResponseReceived"/>) is the second one.
    /// </summary>
    public interface IStreamTransformHook : IHook
    {
        /// <summary>
        /// This method allows to modify a stream containing the raw byte content without completely
        /// replacing it with another stream.
        /// </summary>
        void Transform(ref Stream stream);
    }
}
