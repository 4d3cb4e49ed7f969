namespace Raldatec.EP2.Model.Common
{
    /// <summary>
    /// Provides request processors.
    /// </summary>
    public interface IRequestProcessorFactory
    {
        /// <summary>
        /// Returns a processor that callers use to handle incoming requests.
        /// </summary>
        IRequestProcessor GetRequestProcessor();
    }
}
