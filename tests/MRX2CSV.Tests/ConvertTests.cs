/*
 * Checks that MRX2CSV merges several MRX XML files into one CSV through the mrx2csv.xsl
 * stylesheet. It also checks that switching a TransformationExtension section off drops only that
 * section's lines and that malformed input stops with an XmlException. Each test instance gets its
 * own temporary output path, deleted in Dispose.
 */
using MRX2CSV;
using System;
using System.IO;
using System.Linq;
using Xunit;

namespace MRX2CSV.Tests
{
    /// <summary>Uses the example's two MRX files and stylesheet.</summary>
    public class ConvertTests : IDisposable
    {
        private static readonly string Data = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data");
        private static readonly string[] Inputs = { Path.Combine(Data, "mrx-2024-03-01.xml"), Path.Combine(Data, "mrx-2024-03-02.xml") };
        private readonly string output = Path.Combine(Path.GetTempPath(), "mrx-" + Guid.NewGuid().ToString("N") + ".csv");

        public void Dispose() => File.Delete(output);

        private string[] Convert(TransformationExtension extension, params string[] inputs)
        {
            new MRX2CSV().Convert(inputs, output, Path.Combine(Data, "mrx2csv.xsl"), extension);
            return File.ReadAllLines(output);
        }

        [Fact]
        public void TwoFilesGiveOneCsvAndASwitchedOffSectionIsMissing()
        {
            string[] all = Convert(new TransformationExtension(), Inputs);

            // Both files together give 15 lines, starting with a Payment line and ending with a
            // Transaction line.
            Assert.Equal(15, all.Length);
            Assert.Equal("Payment;P-1001;2024-03-01;CHF;1520.40", all[0]);
            Assert.Equal("Transaction;B-18;TX-4;2024-03-01T09:30:00;VISA;250.00", all.Last());

            string[] withoutTransactions = Convert(new TransformationExtension { ExportTransaction = false }, Inputs);

            // Comparing with the full output minus its Transaction lines shows that the switch
            // removes only those lines and keeps the order of the rest.
            Assert.Equal(all.Where(l => !l.StartsWith("Transaction;")), withoutTransactions);
        }

        [Fact]
        public void MalformedInputStopsTheConversion()
        {
            string broken = output + ".xml";
            File.WriteAllText(broken, "<MRX><Payment>");
            try
            {
                Assert.ThrowsAny<System.Xml.XmlException>(() => Convert(new TransformationExtension(), Inputs[0], broken));
                // The 9 lines converted before the broken file stay in the output.
                Assert.Equal(9, File.ReadAllLines(output).Length);
            }
            finally
            {
                File.Delete(broken);
            }
        }
    }
}
