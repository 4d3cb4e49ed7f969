// ep2 example: "model ..." runs the jobs of the message model (Raldatec.EP2.Model.DataDictionary.Versioned),
// "common ..." those of Raldatec.EP2.Common.
using System;

static class Program
{
    static int Main(string[] args)
    {
        switch (args.Length > 0 ? args[0] : "")
        {
            case "model":
                return ModelJobs.Run(args);
            case "common":
                return CommonJobs.Run(args);
            default:
                Console.Error.WriteLine("usage: ep2 model [roundtrip VERSION | check FILE VERSION | mappings] | ep2 common ...");
                return 2;
        }
    }
}
