using Raldatec.LogFramework.Client.MessageListener.Listeners;
using Raldatec.LogFramework.Common.Types;
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

namespace Raldatec.LogFramework.Client.MessageListener.Tests
{
    public class FileListener : IDisposable
    {
        private readonly string folder = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "alf-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() => Directory.Delete(folder, true);

        private ALFFileMessageListener Listener() =>
            new ALFFileMessageListener(Path.Combine(folder, "app.log"), 1, 10) { InternalErrorLogStore = ALFMessageListenerBase.ErrorLogStore.None, ThrowOnError = true };

        [Fact]
        public void FullFileIsRenamedWithATimestampAndANewOneStarted()
        {
            var listener = Listener();
            listener.Format = ALFFileMessageListener.OutputFormat.SingleLine;
            for (int i = 0; i < 3; i++)
            {
                listener.Write(new LogMessage("Tests", $"message {i} " + new string('x', 300)));
            }

            var backup = Directory.GetFiles(folder).Select(Path.GetFileName).Single(f => f != "app.log");
            Assert.Matches(new Regex(@"^app\d{14}\.log$"), backup);
            Assert.All(Directory.GetFiles(folder), f => Assert.True(new FileInfo(f).Length <= 1000));
            Assert.Contains("message 2", File.ReadAllText(Path.Combine(folder, "app.log")));
            Assert.DoesNotContain("message 0", File.ReadAllText(Path.Combine(folder, "app.log")));
        }

        [Fact]
        public void FileNameWithoutExtensionRollsOver()
        {
            var listener = new ALFFileMessageListener(Path.Combine(folder, "app"), 1, 10) { InternalErrorLogStore = ALFMessageListenerBase.ErrorLogStore.None, ThrowOnError = true };
            listener.Format = ALFFileMessageListener.OutputFormat.SingleLine;
            for (int i = 0; i < 3; i++)
            {
                listener.Write(new LogMessage("Tests", $"message {i} " + new string('x', 300)));
            }

            var backup = Directory.GetFiles(folder).Select(Path.GetFileName).Single(f => f != "app");
            Assert.Matches(new Regex(@"^app\d{14}$"), backup);
            Assert.Contains("message 2", File.ReadAllText(Path.Combine(folder, "app")));
        }

        [Fact]
        public void MessageLargerThanTheFileLimitIsRefused()
        {
            var listener = Listener();
            var ex = Assert.Throws<TargetInvocationException>(() => listener.Write(new LogMessage("Tests", new string('x', 1200), LogSeverity.Error)));

            Assert.Equal("The logmessage is larger than the MaxFileSize", ex.InnerException.Message);
            Assert.Equal(0, new FileInfo(Path.Combine(folder, "app.log")).Length);

            listener.ThrowOnError = false;
            listener.Write(new LogMessage("Tests", new string('x', 1200), LogSeverity.Error));
        }
    }
}
