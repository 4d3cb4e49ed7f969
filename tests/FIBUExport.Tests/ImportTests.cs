using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.ConnectivityFolder;
using FIBUExport.Configuration.Export.CSV;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Transformation.Export;
using FIBUExport.Transformation.Import;
using FIBUExport.Transformation.Import.CSVGenericImport;
using FIBUExport.Transformation.Import.DTA;
using FIBUExport.Transformation.Import.EFT;
using FIBUExport.Transformation.Export.DTA;
using Xunit;

public class ImportTests
{
    private static string Line(Booking b)
    {
        return string.Format("{0} {1} {2} {3}", b.Element1.AccountNo, b.DetailBookings[0].Element1.AccountNo, b.Amount, b.BookingText);
    }

    [Fact]
    public void SixSettlementIsBookedPerRuleAndWrittenAsCsv()
    {
        FibuSyncConfiguration config = Fibu.Config;
        List<MessageObject> messages = new List<MessageObject>();
        ImportEFT import = new ImportEFT(new ImportEFTData(Fibu.Input("six_settlement.xml")), config.EFTBookingStructure, ref messages);

        Assert.Equal(new[] { "1091 3200 15000 Visa 03.03.2024", "1091 3200 8000 MasterCard 03.03.2024", "6840 1091 300 Commission Visa", "6840 1091 120 Commission MasterCard" },
            import.Bookings.Cast<Booking>().Select(Line).ToArray());
        Assert.Empty(messages);

        import.SaveToCSV(Fibu.Output("eft.csv"));
        string[] csv = File.ReadAllLines(Fibu.Output("eft.csv"));
        Assert.Equal("0;1.0;41;42;1", csv[0].TrimStart('\uFEFF'));
        Assert.Equal(new[] { "0", "1", "2", "3", "4", "4", "2", "3", "4", "5" }, csv.Select(l => l.TrimStart('\uFEFF').Split(';')[0]).ToArray());
        Assert.StartsWith("2;S-0001;CHF;150.00;147.00;0.00;3.00", csv[2]);
    }

    [Fact]
    public void SettlementOfAnUnconfiguredBranchIsReportedNotBooked()
    {
        FibuSyncConfiguration config = Fibu.Config;
        string file = Fibu.Output("six_other_branch.xml");
        File.WriteAllText(file, File.ReadAllText(Fibu.Input("six_settlement.xml")).Replace("LOC00001000001", "LOC00009999999"));
        List<MessageObject> messages = new List<MessageObject>();
        ImportEFT import = new ImportEFT(new ImportEFTData(file), config.EFTBookingStructure, ref messages);

        Assert.Empty(import.Bookings);
        Assert.Equal(new[] { "BA-0001", "BA-0002" }, messages.Select(m => m.Message.Split('\'')[1]).ToArray());
        Assert.All(messages, m => Assert.Equal("Batch not booked", m.Title));

        import.SaveToCSV(Fibu.Output("eft_other_branch.csv"));
        string[] csv = File.ReadAllLines(Fibu.Output("eft_other_branch.csv"));
        Assert.Contains(csv, l => l.StartsWith("2;S-0001;CHF;150.00;147.00;0.00;3.00") && l.Contains(";;;;;;"));
    }

    [Fact]
    public void SettlementWithAMissingAttributeGetsTheReadersMessage()
    {
        Assert.NotNull(Fibu.Config);
        string file = Fibu.Output("six_broken.xml");
        File.WriteAllText(file, File.ReadAllText(Fibu.Input("six_settlement.xml")).Replace(" NetAmount=\"14700\"", ""));
        Exception ex = Assert.ThrowsAny<Exception>(() => new ImportEFTData(file));
        Assert.StartsWith("Error while reading Settlement data: ", ex.Message);
        Assert.Contains("SettlementId=\"S-0001\"", ex.Message);
    }

    [Fact]
    public void MerchantStructureIsReadByTheParserTheFileNames()
    {
        IEftImportStructure parser = ParserUtils.GetStructureParser(Fibu.Input("six_structure.xml"));
        List<CPBranch> branches = parser.Import(Fibu.Input("six_structure.xml"), Raldatec.EFTConnect.EndpointPMS.TopasPMS);

        Assert.IsType<FIBUExport.Transformation.Import.EFT.Interfaces.Implementations.SixStructureImport>(parser);
        Assert.Equal(new[] { "C100 LOC00001000001 Shop Zurich 8001 NEW", "C100 LOC00001000002 Shop Bern 3011 NEW" },
            branches.Select(b => string.Format("{0} {1} {2} {3} {4}", b.CentralId, b.LocationId, b.CommonName, b.PostalCode, b.CPState)).ToArray());
    }

    [Fact]
    public void FileOfNoKnownFormatHasNoStructureParser()
    {
        Exception ex = Assert.ThrowsAny<Exception>(() => ParserUtils.GetStructureParser(Fibu.Input("postfinance_fds.xml")));
        Assert.StartsWith("No appropriate xml parser could be determined", ex.Message);
    }

    [Fact]
    public void EsrPaymentsAreBookedAndReversalsTurnNegative()
    {
        FibuSyncConfiguration config = Fibu.Config;
        ImportESR import = new ImportESR(new ImportESRData(Fibu.Input("esr.v11")), config.ESRBookingStructure);

        Assert.Equal(new[] { "1020 1100 12500 ESR 123456789000000000124", "1020 1100 4990 ESR 123456789000000000233", "1020 1100 -2000 ESR 123456789000000000345" },
            import.Bookings.Cast<Booking>().Select(Line).ToArray());
        Assert.Empty(import.UnprocessedESRDetailRecords);
    }

    [Fact]
    public void EsrRecordWithAWrongCheckDigitRejectsTheFile()
    {
        Exception ex = Assert.ThrowsAny<Exception>(() => new ImportESRData(Fibu.Input("esr_wrong.v11")));
        Assert.StartsWith("Import error on line '0020100123450000001234567890000000002", ex.Message);
        Assert.EndsWith("Error message: Reference number or check digit is wrong.", ex.Message);
    }

    [Fact]
    public void EsrFileWhoseTotalDisagreesIsRejected()
    {
        string file = Fibu.Output("esr_total.v11");
        string[] lines = File.ReadAllLines(Fibu.Input("esr.v11"));
        lines[3] = lines[3].Substring(0, 39) + "000000015500" + lines[3].Substring(51);
        File.WriteAllLines(file, lines);
        Exception ex = Assert.ThrowsAny<Exception>(() => new ImportESRData(file));
        Assert.Equal("Import error in ESR File: Total amount of Detail-Records does not correspond with Endrecord.", ex.Message);
    }

    [Fact]
    public void Mt940StatementLinesAreBookedByTheSwiftRule()
    {
        FibuSyncConfiguration config = Fibu.Config;
        ImportSwift import = new ImportSwift(new ImportSWIFTData(new[] { Fibu.Input("statement.mt940") }), config.SwiftBookingStructure);

        Assert.Equal(new[] { "1020 1100 125000", "1020 1100 30000" },
            import.Bookings.Cast<Booking>().Select(b => string.Format("{0} {1} {2}", b.Element1.AccountNo, b.DetailBookings[0].Element1.AccountNo, b.Amount)).ToArray());
    }

    [Fact]
    public void Mt940EntryDateInJanuaryAfterADecemberValueDateFallsInTheNextYear()
    {
        Assert.NotNull(Fibu.Config);
        string file = Fibu.Output("yearend.mt940");
        File.WriteAllText(file, File.ReadAllText(Fibu.Input("statement.mt940")).Replace(":61:2403050305C", ":61:2312310102C"));
        SwiftUmsatz entry = new ImportSWIFTData(new[] { file }).SwiftMessages[0].SwiftUmsaetze[0];

        Assert.Equal(new DateTime(2023, 12, 31), entry.Valuta);
        Assert.Equal(new DateTime(2024, 1, 2), entry.BookingDate);
    }

    [Fact]
    public void Camt053CreditEntryIsACreditWithItsAmountUnderACommaCulture()
    {
        FibuSyncConfiguration config = Fibu.Config;
        string file = Fibu.Output("statement.camt053.xml");
        File.WriteAllText(file, "<Document xmlns=\"urn:iso:std:iso:20022:tech:xsd:camt.053.001.04\"><BkToCstmrStmt><Stmt>"
            + "<Acct><Id><IBAN>CH9300762011623852957</IBAN></Id></Acct><Bal><Amt Ccy=\"CHF\">10950.00</Amt></Bal>"
            + "<Ntry><Amt Ccy=\"CHF\">1250.50</Amt><CdtDbtInd>CRDT</CdtDbtInd><BookgDt><Dt>2024-03-05</Dt></BookgDt><ValDt><Dt>2024-03-05</Dt></ValDt></Ntry>"
            + "</Stmt></BkToCstmrStmt></Document>");
        System.Globalization.CultureInfo culture = System.Threading.Thread.CurrentThread.CurrentCulture;
        bool camt053 = config.Settings.Camt053;
        config.Settings.Camt053 = true;
        try
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = new System.Globalization.CultureInfo("de-DE");
            SwiftUmsatz entry = new ImportSWIFTData(new[] { file }).SwiftMessages[0].SwiftUmsaetze[0];

            Assert.Equal(DCFlagType.Credit, entry.DCFlagType);
            Assert.Equal(125050, entry.Amount);
        }
        finally
        {
            System.Threading.Thread.CurrentThread.CurrentCulture = culture;
            config.Settings.Camt053 = camt053;
        }
    }

    [Fact]
    public void CsvRowsAreBookedWhereTheFilterMatches()
    {
        FibuSyncConfiguration config = Fibu.Config;
        CSVConfig csvConfig = config.CSVConfigPool.CSVConfigs[0];
        ImportCSVData data = new ImportCSVData(csvConfig);
        data.ReadFile(new[] { Fibu.Input("journal.csv") });
        ImportCSV import = new ImportCSV(csvConfig, data, config.CSVBookingStructure);

        Assert.Equal(new[] { "1100 3200 125050 Invoice 1001", "1100 3200 9990 Invoice 1002; rush" }, import.Bookings.Cast<Booking>().Select(Line).ToArray());
        Assert.Equal(-40m, (decimal)Assert.Single(import.UnprocessedRows)[3]);
        Assert.Equal(new DateTime(2024, 3, 5), ((Booking)import.Bookings[1]).BookingDate);
    }

    [Fact]
    public void CsvRowsWithABadDateOrAmountAreReportedAndLeftOut()
    {
        CSVConfig csvConfig = Fibu.Config.CSVConfigPool.CSVConfigs[0];
        string file = Fibu.Output("journal_bad.csv");
        File.WriteAllLines(file, new[] { "Date;Account;Text;Amount", "31.02.2024;3200;Bad date;10.00", "04.03.2024;3200;Fine;20.00", "04.03.2024;3200;Bad amount;3o.00" });
        ImportCSVData data = new ImportCSVData(csvConfig);
        data.ReadFile(new[] { file });

        Assert.Equal(20m, (decimal)Assert.Single(data.DataRows)[3]);
        Assert.Equal(new[] { 2, 4 }, data.ErrorReport.ImportCSVErrorRows.Select(r => r.Row).ToArray());
    }

    [Fact]
    public void CsvBookingOnAnUnknownAccountNamesTheAccount()
    {
        FibuSyncConfiguration config = Fibu.Config;
        CSVConfig csvConfig = config.CSVConfigPool.CSVConfigs[0];
        string file = Fibu.Output("journal_account.csv");
        File.WriteAllLines(file, new[] { "Date;Account;Text;Amount", "04.03.2024;9999;Unknown;10.00" });
        ImportCSVData data = new ImportCSVData(csvConfig);
        data.ReadFile(new[] { file });

        AccountsNotExistException ex = Assert.Throws<AccountsNotExistException>(() => new ImportCSV(csvConfig, data, config.CSVBookingStructure));
        Assert.Contains("9999", ex.MissingAccounts.Keys);
    }

    [Fact]
    public void DtaPaymentsAreWrittenAsADtaFile()
    {
        ImportDTAData data = new ImportDTAData();
        data.ReadFile(Fibu.Input("payments.dta.csv"));
        new DTAExport("00762", "CH9300762011623852957").writeDTA(Fibu.Output("payments.dta"), data.ParsedLines,
            new[] { "Example AG", "Bahnhofstrasse 1", "8001 Zurich", "" }, new[] { "Invoice", "", "", "" }, 0, "240305");

        Assert.Equal(new[] { false, true }, data.ParsedLines.Select(p => p.Ausland).ToArray());
        Assert.Equal("COBADEFFXXX", data.ParsedLines[1].Bic);
        string dta = File.ReadAllText(Fibu.Output("payments.dta"), System.Text.Encoding.GetEncoding(1250));
        Assert.StartsWith("01000000", dta);
        Assert.Contains("Muster AG", dta);
        Assert.Contains("DE89370400440532013000", dta);
    }

    [Fact]
    public void DtaFileWrittenTwiceByOneExportHoldsOnlyItsOwnPayments()
    {
        ImportDTAData data = new ImportDTAData();
        data.ReadFile(Fibu.Input("payments.dta.csv"));
        DTAExport export = new DTAExport("00762", "CH9300762011623852957");
        string[] address = { "Example AG", "Bahnhofstrasse 1", "8001 Zurich", "" };
        string[] purpose = { "Invoice", "", "", "" };
        export.writeDTA(Fibu.Output("payments1.dta"), data.ParsedLines, address, purpose, 0, "240305");
        export.writeDTA(Fibu.Output("payments2.dta"), data.ParsedLines, address, purpose, 0, "240305");

        Assert.Equal(File.ReadAllText(Fibu.Output("payments1.dta")), File.ReadAllText(Fibu.Output("payments2.dta")));
    }

    [Fact]
    public void PostFinanceFilesAreAllConverted()
    {
        string output = Fibu.Output("postfinance_two.csv");
        Fibu.Config.ServerPool.GetServer("postfinance").FileConverter.Convert(new[] { Fibu.Input("postfinance_fds.xml"), Fibu.Input("postfinance_fds.xml") }, output);

        Assert.Equal(4, File.ReadAllLines(output).Length);
    }

    [Fact]
    public void RafFileWithTwoHeadsEmitsEachRecordOnce()
    {
        string input = Fibu.Output("raf_two_heads.xml"), output = Fibu.Output("raf_two_heads.csv");
        string rsp = "<ep2:rafrsp><ep2:RAFHead><ep2:AcqID>00000000001</ep2:AcqID></ep2:RAFHead><ep2:RAFDet><ep2:bdrecdet><ep2:TrxAmt>{0}</ep2:TrxAmt><ep2:TrmID>{1}</ep2:TrmID></ep2:bdrecdet></ep2:RAFDet></ep2:rafrsp>";
        File.WriteAllText(input, "<ep2:message xmlns:ep2=\"http://www.eftpos2000.ch\">" + string.Format(rsp, "1000", "T1") + string.Format(rsp, "2000", "T2") + "</ep2:message>");
        Fibu.Config.ServerPool.GetServer("postfinance").FileConverter.Convert(input, output);

        Assert.Equal(new[] { "T1", "T2" }, File.ReadAllLines(output).Where(l => l.StartsWith("TRX")).Select(l => l.Split(',')[8]).ToArray());
    }

    [Fact]
    public void PolynormCashOfTheLastGroupAtEofGoesToTheGroupChangeAccounts()
    {
        IFileConverter converter = (IFileConverter)Activator.CreateInstance(Fibu.Config.ServerPool.GetServer("polynorm").FileConverter.GetType());
        string input = Fibu.Output("polynorm_eof.txt"), output = Fibu.Output("polynorm_eof.csv");
        File.WriteAllLines(input, new[] { "30;;1001;;;;1;20240304;;;1;CHF;10;;", "30;;1002;;;;1;20240304;;;1;CHF;20;;", "30;;1002;;;;1;20240304;;;1;EUR;5;;", "EOF" });
        converter.Convert(input, output);

        Assert.Equal(new[] { "30;20240304;1001;CHF;Bar;10;1014017", "30;20240304;1002;CHF;Bar;20;1014017", "30;20240304;1002;EUR;Bar;5;1014018" }, File.ReadAllLines(output));
    }

    [Theory]
    [InlineData("aduno", "aduno.evg", 5, "3;C100;LOC00001000001;0001;EVR04")]
    [InlineData("polynorm", "polynorm.txt", 1, "20;20240304;1001;CHF;312;19.80;2050001")]
    [InlineData("postfinance", "postfinance_fds.xml", 2, "TRX,20240305,,,45.00,Visa,20240304,,PF-4711,SALE,")]
    [InlineData("swisscard", "swisscard.crf", 7, "CRF;1;MERCH01;2024-03-04;;TERMINAL000001;TRX;Sale")]
    [InlineData("bspayone", "bspayone.epa", 5, "REF0000000000001;Visa;")]
    public void AcquirerFileIsConvertedByTheServersConverter(string serverId, string input, int lines, string expected)
    {
        Server server = Fibu.Config.ServerPool.GetServer(serverId);
        string output = Fibu.Output(serverId + ".csv");
        server.FileConverter.Convert(Fibu.Input(input), output);

        string[] result = File.ReadAllLines(output);
        Assert.Equal(lines, result.Length);
        Assert.Contains(result, l => l.Contains(expected));
    }
}
