using System;
using System.IO;
using System.Linq;
using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.Swift;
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
