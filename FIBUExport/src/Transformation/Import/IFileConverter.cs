using System.Collections.Generic;

namespace FIBUExport.Transformation.Import
{
    /// <summary>
    /// Turns an acquirer's settlement files into one file the CSV import reads. Server.Converter
    /// names the class (without namespace) that converts a server's files.
    /// </summary>
    public interface IFileConverter
    {
        void Convert(string inputFile, string outputFile);

        void Convert(IEnumerable<string> inputFiles, string outputFile);
    }
}
