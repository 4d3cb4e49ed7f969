using Raldatec.EP2.Common.Interfaces;
using System.IO;
using System.Threading;
using System.Threading.Tasks;
using Raldatec.EP2.Common.Framing;

namespace Raldatec.EP2.Client.XmlMessageSender
{
	/// <summary>
	/// Base class for XML message senders.
	/// </summary>
	public abstract class XmlMessageSenderBase
	{
		/// <summary>
		/// Reads EP2 header from the specified <paramref name="stream"/>.
		/// </summary>
		/// <param name="stream">The stream to read from.</param>
		/// <returns>The parsed EP2 header.</returns>
		protected IEp2Header ParseEp2Header(Stream stream)
		{
			// Runs the async parse on the thread pool and blocks on its result, so a caller
			// without a synchronization context can use it synchronously; a failure surfaces
			// wrapped in an AggregateException.
			Task<IEp2Header> task = Task.Run(async () => await Ep2Header.ParseAsync(stream, CancellationToken.None));
			return task.Result;
		}
	}
}
