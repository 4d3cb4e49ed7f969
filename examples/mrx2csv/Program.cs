using MRX2CSV;
using System;
using System.IO;

// Converts the two MRX files beside the program with mrx2csv.xsl into the CSV file named by the
// first argument. Further arguments switch sections off: Payment, Location, Settlement,
// SettlementPerBrand, Batch, Transaction.
public static class Program
{
    public static void Main(string[] args)
    {
        string folder = AppDomain.CurrentDomain.BaseDirectory;
        var extension = new TransformationExtension();
        for (int i = 1; i < args.Length; i++)
        {
            typeof(TransformationExtension).GetProperty("Export" + args[i]).SetValue(extension, false);
        }

        new MRX2CSV.MRX2CSV().Convert(
            new[] { Path.Combine(folder, "mrx-2024-03-01.xml"), Path.Combine(folder, "mrx-2024-03-02.xml") },
            args[0],
            Path.Combine(folder, "mrx2csv.xsl"),
            extension);
        Console.Write(File.ReadAllText(args[0]));
    }
}
