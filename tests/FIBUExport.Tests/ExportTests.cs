using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.AccountFolder;
using FIBUExport.Transformation.Export;
using FIBUExport.Transformation.Import;
using Xunit;

public class ExportTests
{
    private static ImportEFT ImportedBookings()
    {
        FibuSyncConfiguration config = Fibu.Config;
        List<MessageObject> messages = new List<MessageObject>();
        return new ImportEFT(new ImportEFTData(Fibu.Input("six_settlement.xml")), config.EFTBookingStructure, ref messages);
    }

    private static string Run(Export export)
    {
        export.ImportStrategy = ImportedBookings();
        List<MessageObject> messages = new List<MessageObject>();
        string file = Fibu.Output("bookings_" + export.GetType().Name + export.FileNameExtension);
        export.run(file, true, messages);
        Assert.Equal(4, messages.Count(m => m.Title == "Booking exported"));
        return File.ReadAllText(file);
    }

    [Fact]
    public void WithoutALicenceNoExportIsOffered()
    {
        Assert.NotNull(Fibu.Config);
        Assert.Empty(ExportHelper.Instance.getExportList());
        Assert.Equal(26, ExportHelper.Instance.getSupportedExportImplementations().Length);
    }

    [Fact]
    public void GenericCsvExportWritesOneLinePerBooking()
    {
        string[] lines = Run(new FIBUExport.Transformation.Export.GenericCSVExport.GenericCSVExport()).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        Assert.StartsWith("100;2.0;", lines[0]);
        Assert.Equal("200;20240303;0;1091;;;;;0;3200;;;;;15000;CHF;Visa 03.03.2024", lines[1]);
        Assert.Equal("200;20240303;0;6840;;;;;0;1091;;;;;120;CHF;Commission MasterCard", lines[4]);
        Assert.Equal("999", lines[5]);
    }

    [Fact]
    public void AbacusXmlExportWritesOneEntryPerBooking()
    {
        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.LoadXml(Run(new FIBUExport.Transformation.Export.AbacusExport.AbacusXMLExport()));
        Assert.Equal(4, doc.SelectNodes("//Transaction/Entry").Count);
        Assert.Equal("7", doc.SelectSingleNode("//Task/Parameter/Mandant").InnerText);
        Assert.Equal("2024-03-03", doc.SelectSingleNode("//Entry/CollectiveInformation/EntryDate").InnerText);
    }

    [Fact]
    public void SesamSageCsvExportWritesBothSidesOfEachBooking()
    {
        string[] lines = Run(new FIBUExport.Transformation.Export.SesamSage50CSVExport.SesamSage50CSVExport()).TrimStart('\uFEFF').Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(9, lines.Length);
        Assert.Equal("1,03.03.2024,1091,S,,3200,,0,0,,1,\"\",150.00,0.00,0.00,\"Visa 03.03.2024\",\"\",0,,0", lines[1]);
        Assert.Equal("1,03.03.2024,3200,H,,1091,,0,0,,1,\"\",150.00,0.00,0.00,\"Visa 03.03.2024\",\"\",0,,0", lines[2]);
    }

    [Fact]
    public void GenericXmlExportIsRenderedAsPdf()
    {
        FIBUExport.Transformation.Export.GenericXMLExport.GenericXMLExport export = new FIBUExport.Transformation.Export.GenericXMLExport.GenericXMLExport();
        ImportEFT import = ImportedBookings();
        ((Booking)import.Bookings[0]).DetailBookings[0].Amount = 123456;
        export.ImportStrategy = import;
        string preview = MasterConfiguration.Instance.FibuPath.PREVIEW_PATH;
        Directory.CreateDirectory(preview);
        File.Copy(Fibu.Input("preview/fibu_booking_fo.xsl"), Path.Combine(preview, "fibu_booking_fo.xsl"), true);

        string[] files = export.runPDF(Fibu.Output("bookings.pdf"), true, new List<MessageObject>(), "EFT bookings", "1091");

        Assert.Equal(new[] { Fibu.Output("bookings.pdf") }, files);
        System.Diagnostics.Process text = System.Diagnostics.Process.Start(new System.Diagnostics.ProcessStartInfo("pdftotext", "\"" + files[0] + "\" -") { UseShellExecute = false, RedirectStandardOutput = true });
        Assert.Contains("CHF 1,234.56 Visa 03.03.2024 balance 1234.56", text.StandardOutput.ReadToEnd());
    }

    [Fact]
    public void ExportWithoutVatRejectsABookingThatCarriesVat()
    {
        ImportEFT import = ImportedBookings();
        Booking booking = (Booking)import.Bookings[0];
        booking.VATCode = Fibu.Config.VATCodeStructure.VATCodes[0];
        FIBUExport.Transformation.Export.GenericCSVExport.GenericCSVExport export = new FIBUExport.Transformation.Export.GenericCSVExport.GenericCSVExport();
        export.ImportStrategy = import;

        Exception ex = Assert.ThrowsAny<Exception>(() => export.run(Fibu.Output("vat.csv"), true, new List<MessageObject>()));
        Assert.Contains("This export does not support VAT.", ex.Message);
    }

    [Theory]
    [InlineData(typeof(FIBUExport.Transformation.Export.SelectLineExport.SelectLineExport))]
    [InlineData(typeof(FIBUExport.Transformation.Export.TopBauExport.TopBauExport))]
    [InlineData(typeof(FIBUExport.Transformation.Export.PebeExport.PebeExport))]
    [InlineData(typeof(FIBUExport.Transformation.Export.MesserliExport.MesserliExport))]
    public void ExportRunTwiceWritesOnlyTheSecondRunsLines(Type type)
    {
        Export export = (Export)Activator.CreateInstance(type);
        string first = Run(export);
        Assert.Equal(first, Run(export));
    }

    [Theory]
    [InlineData(typeof(FIBUExport.Transformation.Export.AxaptaCSVExport.AxaptaCSVExport))]
    [InlineData(typeof(FIBUExport.Transformation.Export.GenericCSVExport.GenericCSVExport20Recon))]
    [InlineData(typeof(FIBUExport.Transformation.Export.SelectLineExport.SelectLineExport))]
    public void SemicolonInABookingTextKeepsTheColumns(Type type)
    {
        Export export = (Export)Activator.CreateInstance(type);
        ImportEFT import = ImportedBookings();
        ((Booking)import.Bookings[0]).DetailBookings[0].BookingText = "Visa; 03.03.2024";
        export.ImportStrategy = import;
        string file = Fibu.Output("semicolon_" + type.Name + export.FileNameExtension);
        export.run(file, true, new List<MessageObject>());

        string[] lines = File.ReadAllLines(file);
        Assert.Contains(lines, l => l.Contains("Visa, 03.03.2024"));
        Assert.Single(lines.Where(l => l.Contains("03.03.2024") || l.Contains("Commission")).Select(l => l.Split(';').Length).Distinct());
    }

    [Fact]
    public void SesamTafFileStartsWithTheSysHeader()
    {
        string taf = Run(new FIBUExport.Transformation.Export.SesamExport.SesamTAFExport());
        Assert.StartsWith("{Sys Chars = ANSI MType = 1 FmtD = dd.MM.yy", taf.Trim());
        Assert.Contains("{Blg", taf);
    }

    [Fact]
    public void AbacusXml2018WritesOneTaxCodePerEntryWhenBothSidesCarryVat()
    {
        ImportEFT import = ImportedBookings();
        Booking booking = (Booking)import.Bookings[0];
        booking.VATCode = Fibu.Config.VATCodeStructure.VATCodes[0];
        booking.DetailBookings[0].VATCode = Fibu.Config.VATCodeStructure.VATCodes[0];
        FIBUExport.Transformation.Export.AbacusExport.AbacusXML2018Export export = new FIBUExport.Transformation.Export.AbacusExport.AbacusXML2018Export();
        export.ImportStrategy = import;
        string file = Fibu.Output("vat_both.xml");
        export.run(file, true, new List<MessageObject>());

        System.Xml.XmlDocument doc = new System.Xml.XmlDocument();
        doc.Load(file);
        Assert.Equal(1, doc.SelectNodes("//Entry[1]/SingleInformation/TaxData/TaxCode").Count);
        Assert.Equal("V81", doc.SelectSingleNode("//Entry[1]/SingleInformation/TaxData/TaxCode").InnerText);
    }

    [Theory]
    [InlineData(500, DCFlagType.Debit, "1091", "3200")]
    [InlineData(-500, DCFlagType.Debit, "3200", "1091")]
    [InlineData(500, DCFlagType.Credit, "3200", "1091")]
    [InlineData(-500, DCFlagType.Credit, "1091", "3200")]
    public void NegativeAmountOrCreditFlagSwapsTheAccounts(long amount, DCFlagType flag, string debit, string credit)
    {
        Assert.Equal(debit, ExportHelper.GetDebit("1091", "3200", amount, flag));
        Assert.Equal(credit, ExportHelper.GetCredit("1091", "3200", amount, flag));
    }

    [Fact]
    public void GefiCsvExportWritesTheDebitSideFirst()
    {
        string[] lines = Run(new FIBUExport.Transformation.Export.GenericCSVExport.GefiCSVExport()).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        Assert.StartsWith("1;1;1;1091;", lines[0]);
        Assert.StartsWith("1;1;2;3200;", lines[1]);
        Assert.StartsWith("1;4;1;6840;", lines[6]);
        Assert.StartsWith("1;4;2;1091;", lines[7]);
    }

    [Fact]
    public void CutCsvCellKeepsItsClosingQuote()
    {
        Assert.Equal("\"Visa; 03\";", FIBUExport.Transformation.Export.GenericCSVExport.GenericCsvHelper.AppendCsv(new System.Text.StringBuilder(), "Visa; 03.03.2024", 8).ToString());
        Assert.Equal("\"Visa; 03\";", FIBUExport.Transformation.Export.GenericCSVExport.GenericCsvHelperRecon.AppendCsvRecon(new System.Text.StringBuilder(), "Visa; 03.03.2024", 8).ToString());
    }

    [Fact]
    public void SelectLineFiscalYearIsTheBookingsYear()
    {
        string[] lines = Run(new FIBUExport.Transformation.Export.SelectLineExport.SelectLineExport()).Split(new[] { "\r\n", "\n" }, StringSplitOptions.RemoveEmptyEntries);
        Assert.All(lines, l => Assert.StartsWith("2024;", l));
    }

    [Theory]
    [InlineData(typeof(FIBUExport.Transformation.Export.SimultanSBSExport.SimultanSBSExport))]
    [InlineData(typeof(FIBUExport.Transformation.Export.SimultanSBSExportSpez.SimultanSBSExport))]
    public void SimultanCompoundBookingTakesEachDetailsOwnInclusiveVat(Type type)
    {
        ImportEFT import = ImportedBookings();
        Booking booking = (Booking)import.Bookings[0];
        booking.DetailBookings.Add(((Booking)import.Bookings[1]).DetailBookings[0]);
        ((Booking)import.Bookings[1]).Ignore = true;
        booking.VATCode = Fibu.Config.VATCodeStructure.VATCodes[0];
        booking.VATExclusive = false;
        Export export = (Export)Activator.CreateInstance(type);
        export.ImportStrategy = import;
        string file = Fibu.Output("compound_" + type.FullName + export.FileNameExtension);
        export.run(file, true, new List<MessageObject>());

        string[] lines = File.ReadAllLines(file);
        Assert.Contains("138.76", lines);
        Assert.Contains("74.01", lines);
    }

    [Fact]
    public void MufelExportRemovesItsFirstCopyWhenTheSecondCannotBeMade()
    {
        FIBUExport.Configuration.Export.MufelExportSettings settings = Fibu.Config.Settings.MufelExportSettings;
        string taxGenerated = settings.PathMufelFileTaxGenerated, noTax = settings.PathMufelFileNoTax;
        try
        {
            settings.PathMufelFileTaxGenerated = Fibu.Input("six_settlement.xml");
            settings.PathMufelFileNoTax = Fibu.Input("six_settlement.xml");
            File.Delete(Fibu.Output("mufel_TaxGenerated.xls"));
            File.WriteAllText(Fibu.Output("mufel_NoTax.xls"), "earlier export");
            FIBUExport.Transformation.Export.MufelXLSExport.MufelXLSExport export = new FIBUExport.Transformation.Export.MufelXLSExport.MufelXLSExport();
            export.ImportStrategy = ImportedBookings();

            Assert.ThrowsAny<Exception>(() => export.run(Fibu.Output("mufel.xls"), true, new List<MessageObject>()));
            Assert.False(File.Exists(Fibu.Output("mufel_TaxGenerated.xls")));
            Assert.Equal("earlier export", File.ReadAllText(Fibu.Output("mufel_NoTax.xls")));
        }
        finally
        {
            settings.PathMufelFileTaxGenerated = taxGenerated;
            settings.PathMufelFileNoTax = noTax;
        }
    }
}
