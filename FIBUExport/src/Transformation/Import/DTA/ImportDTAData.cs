/*
 * Reads a semicolon-separated text file line by line into ParsedLine records that hold name,
 * amount, account, BIC, address, place and an Ausland flag. ReadFile appends to ParsedLines and
 * never clears it, so calling it twice on one instance accumulates the lines of both files.
 */
using System;
using System.IO;
using System.Text;
using System.Collections.Generic;

namespace FIBUExport.Transformation.Import.DTA
{
  public class ImportDTAData
  {
    private static char seperator = ';';
    public string output;

    private string inputFileName;

    public class ParsedLine
    {      
      public string Name { get; set; }
      public string Vorname { get; set; }
      public string Adresse { get; set; }
      public string Ort { get; set; }
      public string PLZ { get; set; }
      public string Konto { get; set; }
      public decimal Betrag { get; set; }
      public string Bic { get; set; }
      public bool Ausland { get; set; }
    }

    private List<ParsedLine> parsedLines = new List<ParsedLine>();
    public List<ParsedLine> ParsedLines
    {
      get { return parsedLines; }
    }

    /// <summary>
    /// Lines whose first field is empty are skipped. Every other line needs at least ten fields and
    /// a third field of two or more characters, or the indexing or Substring throws and the read
    /// stops. The amount in the second field is parsed with Convert.ToDecimal, which uses the
    /// current culture's number format.
    /// </summary>
    public void ReadFile(string inputFileName)
    {
      this.inputFileName = inputFileName;

      using (StreamReader sr = new StreamReader(inputFileName, Encoding.Default))
      {
        string line;
        while ((line = sr.ReadLine()) != null)
        {
          string[] splitted = line.Split(seperator);

          if (splitted[0] != String.Empty)
          {
            // An account starting with CH or LI in any letter case gets Ausland = false and no
            // Bic; any other account takes its Bic from the fourth field. Spaces are removed from
            // account and Bic and both are upper-cased, e.g. "ab 12 c" becomes "AB12C".
            if (splitted[2].Substring(0, 2).ToUpper() == "CH" || splitted[2].Substring(0, 2).ToUpper() == "LI")
              {
              parsedLines.Add(new ParsedLine() { Betrag = Convert.ToDecimal(splitted[1]), Name = splitted[0], Adresse = splitted[8], Ort = splitted[9], Konto = splitted[2].Replace(" ", "").ToUpper(), Ausland = false });
            }
            else
            {
              parsedLines.Add(new ParsedLine() { Betrag = Convert.ToDecimal(splitted[1]), Name = splitted[0], Adresse = splitted[8], Ort = splitted[9], Konto = splitted[2].Replace(" ", "").ToUpper(), Bic = splitted[3].Replace(" ", "").ToUpper(), Ausland = true });
            }
          }
        }
      }
    }  
  }
}
