// Example for Raldatec.BESRFormatter: a BESR data file is validated and transformed with besr.xsl into an
// FO file (<output>.fo), which is then rendered into <output>.pdf. "marks" switches the position marks on.
using System;
using System.IO;
using Raldatec.BESRFormatter;

static class Program
{
    static int Main(string[] args)
    {
        if (args.Length < 2)
        {
            Console.Error.WriteLine("usage: besr.exe <besr-data.xml> <output path without extension> [marks]");
            return 2;
        }
        string stylesheet = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "besr.xsl");
        BESRFormatter formatter = new BESRFormatter();
        formatter.ShowPositionMarks = args.Length > 2 && args[2] == "marks";
        try
        {
            formatter.GenerateBESR(args[0], stylesheet, args[1] + ".fo");
        }
        catch (ApplicationException e)
        {
            Console.Error.WriteLine("Refused: " + e.Message);
            return 1;
        }
        formatter.CreatePDF(args[1] + ".fo", args[1] + ".pdf");
        Console.WriteLine("Wrote " + args[1] + ".fo and " + args[1] + ".pdf");
        return 0;
    }
}
