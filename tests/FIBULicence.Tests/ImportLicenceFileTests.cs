/*
 * Checks that Licence.Instance refuses licence files that fail its checks. A tampered file throws
 * "Wrong Licence file." and leaves the id, client count and main info empty. An unsigned file
 * throws ArgumentNullException and leaves MRX2CSV disabled.
 */
using FIBULicence;
using System;
using System.IO;
using Xunit;

namespace FIBULicence.Tests
{
    /// <summary>Uses the licence example's files; no signed licence exists here.</summary>
    public class ImportLicenceFileTests
    {
        private static string File(string name) => Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", name);

        [Fact]
        public void TamperedLicenceIsRefusedAndUnlocksNothing()
        {
            // Assert.Throws requires exactly Exception, not a subclass.
            var ex = Assert.Throws<Exception>(() => Licence.Instance.ImportLicenceFile(File("tampered.xml")));

            Assert.Equal("Wrong Licence file.", ex.Message);
            Assert.Equal(string.Empty, Licence.Instance.LicenceId);
            Assert.Equal(0, Licence.Instance.MaxClients);
            Assert.Equal(string.Empty, Licence.Instance.MainInfo);
        }

        [Fact]
        public void UnsignedLicenceIsRefused()
        {
            Assert.Throws<ArgumentNullException>(() => Licence.Instance.ImportLicenceFile(File("unsigned.xml")));
            Assert.False(Licence.Instance.EnableMRX2CSV);
        }
    }
}
