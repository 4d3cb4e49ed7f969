using FIBULicence;
using System;

// Imports the licence file given as the first argument (unsigned.xml and tampered.xml sit beside
// the program) and prints what it unlocks, or why it was refused.
public static class Program
{
    public static int Main(string[] args)
    {
        try
        {
            Licence.Instance.ImportLicenceFile(args[0]);
            Console.WriteLine($"Licence {Licence.Instance.LicenceId} for {Licence.Instance.Company}: {Licence.Instance.MainInfo}");
            return 0;
        }
        catch (Exception ex)
        {
            Console.WriteLine($"Licence refused: {ex.GetType().Name}: {ex.Message}");
            return 1;
        }
    }
}
