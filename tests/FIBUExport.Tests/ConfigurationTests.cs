using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Configuration.Export.Swift;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Configuration.VATCodeFolder;
using FIBUExport.Resources;
using FIBUExport.Transformation.Export.DTA;
using FIBUExport.Transformation.Import.DTA;
using Xunit;

public class ConfigurationTests
{
    [Fact]
    public void ConfigurationIsSavedAndReadBack()
    {
        FibuSyncConfiguration config = Fibu.Config;
        string folder = Path.Combine(MasterConfiguration.Instance.FibuRootPath, "saved-" + Guid.NewGuid().ToString("N"));
        config.Settings.AdunoPMSLastSequenceList["C100"] = 42;
        config.serialize(folder);
        // Without a licence the files gated by EnableCSV and EnableEFT are not written.
        Assert.Empty(new[] { "csvsettings.xml", "csvstructure.xml", "organization.xml" }.Where(f => File.Exists(Path.Combine(folder, f))));

        SingleConfiguration read = new SingleConfiguration();
        read.deserialize(folder);

        Assert.Equal(config.AccountStructure.Accounts.Select(a => a.AccountNo + " " + a.Description), read.AccountStructure.Accounts.Select(a => a.AccountNo + " " + a.Description));
        Assert.Equal("V81", read.VATCodeStructure.VATCodes.Single().Code);
        Assert.Equal("7", read.Settings.ClientId);
        Assert.Equal("96562AC2-E6CE-49a9-A502-2D3265745A9D", read.Settings.ExportFormat);
        Assert.Equal(42, read.Settings.AdunoPMSLastSequenceList["C100"]);
        Assert.Equal("Credit transfer", read.EPCDictionary["Z01"]);
        Assert.True(read.IsConfigFullyLoaded);
    }

    [Fact]
    public void NothingIsSavedBeforeALoadHasFinished()
    {
        string folder = Path.Combine(Path.GetTempPath(), "fibu-unsaved-" + Guid.NewGuid().ToString("N"));
        Assert.NotNull(Fibu.Config);
        new SingleConfiguration().serialize(folder);
        Assert.False(Directory.Exists(folder));
    }

    [Fact]
    public void OlderSettingsAreMigrated()
    {
        FibuSyncConfiguration config = Fibu.Config;
        try
        {
            MasterConfiguration.Instance.FibuPath.ACTUAL_SUB_PATH = "old-client";
            Fibu.LoadInto(config, Path.Combine(Fibu.Dir, "config-old"), MasterConfiguration.Instance.FibuPath.CONFIG_PATH);

            Assert.Equal("4711", config.Settings.ClientId);
            Assert.Equal(815, config.Settings.TopasLastSequence);
            Assert.Equal(new DateTime(2019, 11, 30, 8, 0, 0), config.Settings.ServerSettings.Single().LastFileDate);

            MigrationTask task;
            int tasks = 0;
            while ((task = Migration.GetTask()) != MigrationTask.None)
            {
                Migration.DoTask(task);
                tasks++;
            }
            Assert.Equal(3, tasks);
            Assert.Equal((int)MigrationTask.UpdateSwiftRuleFilter, config.Settings.MigrationStatus);
            SwiftBookingFilter[] filters = config.SwiftBookingStructure.BookingRules.Single().SwiftBookingFilters.ToArray();
            Assert.Equal("SIX (MULTIPAY AG)|(SIX PAYMENT SERVICES)", filters[0].Value);
            Assert.Equal("7C1E5E77-AE48-4ecc-B08D-556C0FBA2855", filters[0].Operator);
            Assert.Equal("DecimalAmount", filters[1].PropertyName);
            Assert.Contains("<MigrationStatus>5</MigrationStatus>", File.ReadAllText(Path.Combine(MasterConfiguration.Instance.FibuPath.CONFIG_PATH, "settings.xml")));
        }
        finally
        {
            Fibu.Reload();
        }
    }

    [Fact]
    public void AccountUsedOnlyByANestedSingleRuleIsInARule()
    {
        FibuSyncConfiguration config = Fibu.Config;
        try
        {
            FIBUExport.Configuration.AccountFolder.Account vat = config.AccountStructure.getAccountByAccountNo("2200");
            Assert.False(config.AccountStructure.IsAccountInRule(vat));

            config.EFTBookingStructure.BookingRules[0].MultiSingleRules.Add(new FIBUExport.Configuration.Export.BookingRuleBasics { SourceAccount = vat });

            Assert.True(config.AccountStructure.IsAccountInRule(vat));
        }
        finally
        {
            Fibu.Reload();
        }
    }

    [Fact]
    public void GroupedRuleReportsTheBranchWithoutADetailRule()
    {
        FibuSyncConfiguration config = Fibu.Config;
        CPBranch zurich = new CPBranch(null, "1", "LOC1", "Zurich", "", "", ""), bern = new CPBranch(null, "2", "LOC2", "Bern", "", "", "");
        EFTBookingRule rule = new EFTBookingRule { Description = "Card sales", Posting = PostingType.Compound, GroupBranches = true };
        rule.addProduct(config.ProductPool.getProductById(1));
        rule.addBranch(zurich);
        rule.addBranch(bern);
        rule.DetailRules.Add(new EFTDetailRule { CPBranch = zurich });

        List<MessageObject> messages = new List<MessageObject>();
        rule.checkIntegrity(ref messages);

        Assert.Equal(new[] { string.Format(Resource.GetString("S680"), "Card sales", bern.Description) },
            messages.Where(m => m.Title == Resource.GetString("S679")).Select(m => m.Message));
    }

    [Fact]
    public void ChildrenCopiedToAnotherRuleAreFoundUnderIt()
    {
        SwiftBookingStructure structure = new SwiftBookingStructure();
        SwiftBookingRuleChild child = new SwiftBookingRuleChild();
        structure.AddBookingChildToParent(child, "rule-1");
        Assert.Single(structure.GetBookingChildren("rule-1"));

        structure.CopyChildrenByReference("rule-1", "rule-2");

        Assert.Equal(new[] { child }, structure.GetBookingChildren("rule-2"));
    }

    [Fact]
    public void ParentAddedToACopiedChildIsNotAddedToTheOriginal()
    {
        SwiftBookingStructure structure = new SwiftBookingStructure();
        SwiftBookingRuleChild child = new SwiftBookingRuleChild();
        structure.AddBookingChildToParent(child, "rule-1");
        SwiftBookingRuleChild copy = new SwiftBookingRuleChild(child);

        structure.AddBookingChildToParent(copy, "rule-2");

        Assert.Equal(new[] { "rule-1" }, child.ParentId);
        Assert.Equal(new[] { "rule-1", "rule-2" }, copy.ParentId);
    }

    [Fact]
    public void NumberOfAnExistingVatCodeIsNotUnique()
    {
        VATCodeStructure codes = new VATCodeStructure();
        codes.AddVATCode(new VATCode { Code = "12" });
        Assert.False(codes.IsVATCodeUnique(12));
        Assert.True(codes.IsVATCodeUnique(13));
    }

    [Fact]
    public void DtaTotalRecordHasTheFilesCreationDateAndTwoDecimals()
    {
        Assert.NotNull(Fibu.Config);
        string file = Fibu.Output("total.dta");
        List<ImportDTAData.ParsedLine> payments = new List<ImportDTAData.ParsedLine> { new ImportDTAData.ParsedLine { Betrag = 100m, Name = "Muster AG", Konto = "CH9300762011623852957", Adresse = "Bahnhofstrasse 1", Ort = "8001 Zurich" } };
        new DTAExport("00762", "CH9300762011623852957").writeDTA(file, payments,
            new[] { "Example AG", "Bahnhofstrasse 1", "8001 Zurich" }, new[] { "Invoice", "", "" }, 0, "240305");

        string dta = File.ReadAllText(file, System.Text.Encoding.GetEncoding(1250));
        string header = dta.Substring(0, 128), total = dta.Substring(dta.Length - 128);
        Assert.Equal(header.Substring(25, 6), total.Substring(25, 6));
        Assert.Equal("100,00", total.Substring(53, 16).TrimEnd());
    }

    [Fact]
    public void RemovedBusinessYearIsNoLongerFound()
    {
        FIBUExport.Configuration.BusinessYearFolder.BusinessYearPool pool = new FIBUExport.Configuration.BusinessYearFolder.BusinessYearPool();
        FIBUExport.Configuration.BusinessYearFolder.BusinessYear year = new FIBUExport.Configuration.BusinessYearFolder.BusinessYear { Identifier = "2024", StartDateTime = new DateTime(2024, 1, 1), EndDateTime = new DateTime(2024, 12, 31) };
        pool.AddBusinessYear(year);
        Assert.Equal("2024", pool.GetBusinessYearIdentifier(new DateTime(2024, 3, 5)));

        pool.RemoveBusinessYear(year);

        Assert.Throws<ApplicationException>(() => pool.GetBusinessYearIdentifier(new DateTime(2024, 3, 5)));
    }

    [Fact]
    public void AmountIsFormattedWithTheCurrencysDigitsAndTheAskedGrouping()
    {
        Assert.Equal("1234.56", Util.FormatAmount(123456, "CHF"));
        Assert.Equal("1,500", Util.FormatAmount(1500, "JPY", true));
    }

    [Theory]
    [InlineData("000000123456789000000000124", true)]
    [InlineData("000000123456789000000000123", false)]
    public void EsrReferenceCheckDigitIsModulo10Recursive(string reference, bool valid)
    {
        Assert.Equal(valid, Util.checkESRReferenceNumber(reference));
    }

    [Fact]
    public void EsrReferenceOfTheWrongFormIsRejectedWithItsPattern()
    {
        Exception ex = Assert.ThrowsAny<Exception>(() => Util.checkESRReferenceNumber("12AB"));
        Assert.Equal("The Reference number does not match the pattern ^[0-9]{2,27}$.", ex.Message);
    }

    [Fact]
    public void PostalAccountIsPaddedToItsCodingLine()
    {
        Assert.Equal("010023456", Util.getKodierzeilePostkontoNummer("01-2345-6"));
    }

    [Fact]
    public void BookingTextIsSplitAtTheBreakTagOrBetweenWords()
    {
        string line1, line2;
        Util.GetBookingTextLines(20, "Invoice 1001\\nMuster AG", out line1, out line2);
        Assert.Equal(new[] { "Invoice 1001", "Muster AG" }, new[] { line1, line2 });
        Util.GetBookingTextLines(10, "Card settlement Visa March", out line1, out line2);
        Assert.Equal(new[] { "Card Visa", "settlement" }, new[] { line1, line2 });
    }
}
