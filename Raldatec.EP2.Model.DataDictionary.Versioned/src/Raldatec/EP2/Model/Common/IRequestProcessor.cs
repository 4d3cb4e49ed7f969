namespace Raldatec.EP2.Model.Common
{
    /// <summary>
    /// A processor for incoming requests of one ep2 interface, handed out by an <see cref="IRequestProcessorFactory"/>.
    /// </summary>
    public interface IRequestProcessor
    {
    }
}
