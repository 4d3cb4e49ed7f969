/*
 * Writes file-based data source events as information-level messages through Trace, each tagged
 * with one fixed event id and naming the configuration data object and the file path.
 */
using Raldatec.EP2.Common.FileBasedDataSource;
using Raldatec.EP2.Common.Types;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common.Types;
using System.Diagnostics;

namespace Raldatec.EP2.Client.XmlMessageSender
{
	public class XmlMessageSenderLogger : IFileBasedDataSourceLogger
	{
		/// <summary>
		/// Event id attached to every message this logger writes, so the messages differ only in
		/// their text.
		/// </summary>
		const string dataSourceEventId = "Raldatec.EP2.Client.XmlMessageSender";

		/// <inheritdoc/>
		public void CorrespondingDataFound(string path, ConfigDataObject configDataObject)
			=> Trace.Write(new LogMessage(dataSourceEventId, string.Format("Corresponding data not found in '{0}' payload. Was trying to save payload to '{1}'.", configDataObject, path), LogSeverity.Information));

		/// <inheritdoc/>
		public void LoadingFile(string path, ConfigDataObject configDataObject)
			=> Trace.Write(new LogMessage(dataSourceEventId, string.Format("Loading '{0}' from '{1}'...", configDataObject, path), LogSeverity.Information));

		/// <inheritdoc/>
		public void SavingFile(string path, ConfigDataObject configDataObject)
			=> Trace.Write(new LogMessage(dataSourceEventId, string.Format("Saving '{0}' to '{1}'...", configDataObject, path), LogSeverity.Information));
	}
}
