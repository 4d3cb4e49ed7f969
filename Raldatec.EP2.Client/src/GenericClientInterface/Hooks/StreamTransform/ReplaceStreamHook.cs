using System.Text;
using System.IO;
namespace Raldatec.EP2.Client.GenericClientInterface.Hooks.StreamTransform
{
    /// <summary>
    /// Simple hook that replaces a string with a replacement.
    /// Meant as a simple primitive interceptor before sending a string to Ep2.
    /// </summary>
    public class ReplaceStreamHook : IStreamTransformHook
    {
        // Where in the client pipeline the hook should run.
        public HookPoint HookPoint
        {
            get { return HookPoint.BeforeSendMessage; }
        }

        /// <summary>
        /// String to be replaced
        /// </summary>
        public string OldValue { get; set; }

        /// <summary>
        /// Replacement
        /// </summary>
        public string NewValue { get; set; }

        /// <summary>
        /// The hook method. This does the actual transformation
        /// </summary>
        public void Transform(ref Stream stream)
        {
            string value = null;

            // Disposing the reader also closes the incoming stream. It is then replaced through
            // the ref parameter, so callers must use the new stream.
            using (var sr = new StreamReader(stream, Encoding.UTF8, true))
            {
                value = sr.ReadToEnd();
            }

            // A null or empty OldValue makes Replace throw. A null NewValue deletes every match.
            value = value.Replace(OldValue, NewValue);
            // The output is always UTF-8 without a byte order mark, whatever encoding the reader
            // detected, and it is read from position 0.
            stream = new MemoryStream(Encoding.UTF8.GetBytes(value));
        }
    }
}
