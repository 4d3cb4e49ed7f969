/*
 * Shared test-data locations and the identifier of the test acquirer key for the EP2 common tests.
 * Files are resolved under a TestData folder in the test assembly's base directory. KeyId()
 * defaults to index 1, the index of the blob in ep2-public-key.xml.
 */
using System;
using System.IO;
using System.Xml.Linq;
using Raldatec.EP2.Common.Security.KeyManagement;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Tests
{
    internal static class TestData
    {
        public static readonly byte[] OwnerIdentifier = { 0x00, 0x00, 0x00, 0x12, 0x34 };

        /// <summary>
        /// Paths are built from the application base directory rather than the current directory,
        /// so they hold wherever the runner starts.
        /// </summary>
        public static string Path(string name) => System.IO.Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "TestData", name);

        /// <summary>The acquirer key of the test data (ep2 format 1, 1024 bit, index 1).</summary>
        public static byte[] PublicKeyBlob => Convert.FromBase64String(XElement.Load(Path("ep2-public-key.xml")).Value);

        /// <summary>
        /// Index 1 matches the test-data blob; the key store tests use index 2 for the entry that
        /// has only a public key.
        /// </summary>
        public static Ep2KeyIdentifier KeyId(byte index = 1) => new Ep2KeyIdentifier(Ep2KeyType.AcqMasterKey, OwnerIdentifier, index);
    }
}
