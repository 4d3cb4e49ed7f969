using System.Xml.Linq;

namespace Raldatec.EP2.Client.GenericClientInterface.Hooks
{
    /// <summary>
    /// The life cycle of a hook consists of three hook points.
    /// The right time for transformation of requests (<see cref="HookPoint.BeforeSendMessage"/>) is the first one.
    /// </summary>
    public interface IXmlTransformHook : IHook
    {
        /// <summary>
        /// This transforms the already constructed request document.
        /// </summary>
        XElement Transform(XElement doc);
    }
}
