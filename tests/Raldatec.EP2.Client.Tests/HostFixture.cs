using System;
using System.IO;
using System.Linq;
using System.Net;
using Ep2Host;
using Raldatec.EP2.Client.GenericClientInterface.SiInit;
using Raldatec.EP2.Client.GenericClientInterface.Templates;
using Raldatec.EP2.Client.GenericClientInterface.Types;
using Raldatec.EP2.Common.Types;
using Xunit;

namespace Raldatec.EP2.Client.Tests
{
    [CollectionDefinition(Name)]
    public class HostCollection : ICollectionFixture<HostFixture>
    {
        /// <summary>
        /// The constant is used in both the collection definition and each test class's Collection
        /// attribute, so those classes share one fixture.
        /// </summary>
        public const string Name = "ep2 host";
    }

    /// <summary>
    /// The ep2 host replacement on a free port of 127.0.0.1, with its own data file and a fresh
    /// store, and a terminal initialised with it (applications of acquirer 1234).
    /// </summary>
    public sealed class HostFixture : IDisposable
    {
        public const string Version = "0730";
        public const long AcquirerId = 1234;
        public const string TerminalId = "12345678";
        public const string MerchantId = "3000000000001";
        public const string Aid = "A0000000041010";
        public const string TerminalSecretBase64 = "ESKmQMCli3xDUAs3dX7e/c==";
        /// <summary>
        /// Both secrets are 16 bytes. Each test passes them to Context together with the sender
        /// identifier it belongs to.
        /// </summary>
        public static readonly byte[] ServiceCenterSecret = Enumerable.Repeat((byte)0x5c, 16).ToArray();
        public static readonly byte[] PmsSecret = Enumerable.Repeat((byte)0x77, 16).ToArray();
        public static readonly byte[] IssuerMasterKey = Convert.FromBase64String("ASIGP6euog/+7BeXgfKpWX==");

        public HostFixture()
        {
            // A new store folder per fixture instance keeps data from earlier runs out of the
            // host.
            var store = Path.Combine(Path.GetTempPath(), "ep2host-test-" + Guid.NewGuid().ToString("N"));
            // Start returns the running server, so Host is ready before the terminal is
            // initialised against it.
            Host = new Ep2HostServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "host-data.xml"), store).Start();
            // Created once and shared by every test that uses Terminal, so state it gains carries
            // over between tests.
            Terminal = NewInitialisedTerminal();
        }

        public Ep2HostServer Host { get; }

        public Terminal Terminal { get; }

        /// <summary>
        /// Returns a new terminal each call, initialised for AcquirerId with the terminal's own
        /// secret.
        /// </summary>
        public Terminal NewInitialisedTerminal()
        {
            var terminal = TerminalTemplates.CardPresent(TerminalId, MerchantId, 1, 77, TerminalSecretBase64, null);
            SiInitClient.CreateInstance(Context(TerminalId, Convert.FromBase64String(TerminalSecretBase64)))
                .SetTerminal(terminal)
                .RunInitialisation(AcquirerId);
            return terminal;
        }

        /// <summary>
        /// Builds a new context per call with the host's port and public key, so a test can talk as
        /// any sender with any secret.
        /// </summary>
        public CommunicationContext Context(string senderIdentifier, byte[] componentSecret) => new CommunicationContext
        {
            EndPoint = new DnsEndPoint("127.0.0.1", Host.Port),
            PublicKey = Host.Data.PublicKey,
            PublicKeyFormat = PublicKeyFormat.Format1,
            ComponentSecret = componentSecret,
            SenderIdentifier = senderIdentifier,
            Ep2Version = Version
        };

        /// <summary>
        /// Shorthand for talking as the terminal, with its identifier and its secret decoded from
        /// base64.
        /// </summary>
        public CommunicationContext TerminalContext() => Context(TerminalId, Convert.FromBase64String(TerminalSecretBase64));

        public void Dispose()
        {
            Host.Dispose();
        }
    }
}
