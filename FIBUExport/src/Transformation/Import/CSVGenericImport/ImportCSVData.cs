using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using FIBUExport.Configuration;
using FIBUExport.Resources;
using System.Globalization;
using FIBUExport.Common;
using FIBUExport.Configuration.DataType;
using FIBUExport.Configuration.Export.CSV;

namespace FIBUExport.Transformation.Import.CSVGenericImport
{
    public class ImportCSVData
    {
        private CSVConfig csvConfig;
        private ImportCSVErrorReport errorReport;
        private List<object[]> dataRows = null;

        public ImportCSVData(CSVConfig csvConfig)
        {
            this.csvConfig = csvConfig;
            dataRows = new List<object[]>();
            errorReport = new ImportCSVErrorReport();
            errorReport.ErrorImportDateTime = DateTime.Now;
        }

        /// <summary>
        /// Reads every file in order and appends valid rows to DataRows; the row counter restarts
        /// for each file.
        /// </summary>
        public void ReadFile(string[] csvFiles)
        {
            foreach (string csvFile in csvFiles)
            {
                int rowCounter = 1;
                string readLine = string.Empty;
                // used to concatenate continuing records (data in separate line)
                string unfinishedRecords = string.Empty;
                try
                {
                    System.IO.StreamReader reader = new System.IO.StreamReader(csvFile, Encoding.GetEncoding(csvConfig.EncodingCodePage));
                    while ((readLine = reader.ReadLine()) != null)
                    {

                        readLine = unfinishedRecords + readLine;
                        unfinishedRecords = string.Empty;
                        // when there are an odd number of string characters in the readLine,
                        // the current line is not the complete record, a record can over multiple lines
                        if ((uint)readLine.Count(x => x == csvConfig.StringChar) % 2 != 0)
                        {
                            unfinishedRecords = readLine;
                            continue;
                        }
                        // check if row is in the csv file where the import should begin
                        // 1. and the current row can not be empty
                        if (rowCounter >= csvConfig.StartRow && readLine.Trim() != string.Empty)
                        {
                            ParseLine(rowCounter, readLine);
                        }

                        rowCounter++;
                    }
                    reader.Close();
                }
                catch (System.IO.IOException ex)
                {
                    // Only the message is kept; the original exception and its stack trace are
                    // lost.
                    throw new Exception(ex.Message); 
                }
            }
        }

        enum status
        {
            DEFAULT,
            INSTRING
        }

        /// <summary>
        /// Splits one record on the field separator, ignoring separators inside string characters,
        /// and converts only the configured columns. A row with any conversion error is reported
        /// and left out of DataRows.
        /// </summary>
        private void ParseLine(int row, string readLine)
        {
            bool rowWithError = false;

            StringBuilder sbField = new StringBuilder(15);
            // an array for a csv row with maximum array index(column) X  
            object[] dataRow = new object[csvConfig.DataFieldPool.DataFields.Count];
            // the current char find place status
            status stat = status.DEFAULT;

            char[] readLineCharArr = readLine.ToCharArray();
            // to read the current column("field")
            int column = 1;
            // to fill the dataRow array
            int dataRowArrayPos = 0;
            foreach (char actChar in readLineCharArr)
            {
                // char with status: besides the string character 
                if (actChar == csvConfig.StringChar)
                {
                    if (stat == status.DEFAULT)
                    {
                        stat = status.INSTRING;
                    }
                    else
                    {
                        stat = status.DEFAULT;
                    }
                }
                // char with status: old field value and the new field begins
                else if (actChar == csvConfig.FieldSeperator)
                {
                    if (stat == status.DEFAULT)
                    {
                        // current column("field") is loadable for DataField  
                        if (csvConfig.DataFieldPool.GetAllColumnIds().Contains(column))
                        {
                            string field = sbField.ToString();
                            // get the source data base definition
                            DataField dataField = csvConfig.DataFieldPool.GetDataFieldByColumnNo(column);
                            object value = this.ParseField(readLine, field, dataField, row);
                            // An empty field that converts to null is accepted, except for date
                            // fields, which are reported as errors.
                            if (value == null)
                            {
                                if (field.Length > 0)
                                {
                                    rowWithError = true;
                                }
                                else if (dataField.DataTypeStrategy is DataTypeDate)
                                {
                                    rowWithError = true;
                                    this.errorReport.AddImportCSVErrorRow(new ImportCSVErrorRow(row, dataField, Resource.GetString("S773"), readLine, new NullReferenceException()));
                                }
                            }
                            dataRow[dataRowArrayPos] = value;
                            dataRowArrayPos++;
                        }
                        // begin of a new column("field")
                        sbField.Length = 0;
                        column++;
                    }
                    else
                    {
                        // some columns has the field seperator in the value
                        sbField.Append(actChar);
                    }
                }
                // another char in the field
                else
                {
                    sbField.Append(actChar);
                }
            }

            // last field can be not a seperator(e.g. end of row), then process field here
            if (stat == status.DEFAULT &&
                csvConfig.DataFieldPool.GetAllColumnIds().Contains(column))
            {
                DataField lastDataField = csvConfig.DataFieldPool.GetDataFieldByColumnNo(column);
                object dataRowValue = this.ParseField(readLine, sbField.ToString(), lastDataField, row);
                if (dataRowValue == null)
                {
                    if (sbField.Length > 0)
                    {
                        rowWithError = true;
                    }
                    else if (lastDataField.DataTypeStrategy is DataTypeDate)
                    {
                        rowWithError = true;
                        this.errorReport.AddImportCSVErrorRow(new ImportCSVErrorRow(row, lastDataField, Resource.GetString("S773"), readLine, new NullReferenceException()));
                    }
                }
                dataRow[dataRowArrayPos] = dataRowValue;
            }

            // string character is open 
            if (stat == status.INSTRING)
            {
                rowWithError = true;
                this.errorReport.AddImportCSVErrorRow(new ImportCSVErrorRow(row, null, Resource.GetString("S772"), readLine, null));
            }

            // only rows without errors
            if (!rowWithError)
            {
                this.dataRows.Add(dataRow);
            }
        }



        /// <summary>
        /// Parse the string field to the typed object. 
        /// On errors all needed records will added to the ErrorReport report, return value is null
        /// in this case.
        /// </summary>
        /// <param name="readLine">current row which is processed</param>
        /// <param name="field">current field(string) in the current row</param>
        /// <param name="dataField">the database field settings for field</param>
        /// <param name="row">current row</param>
        /// <returns>typed object of field or null on errors</returns>
        private object ParseField(string readLine, string field, DataField dataField, int row)
        {
            // Looks up the configured culture again for every field.
            CultureInfo cultureInfo = CultureInfo.GetCultureInfo(csvConfig.CultureInfo);
            try
            {
                // Any exception during conversion is reported for this row and null is returned
                // instead of being rethrown.
                return dataField.DataTypeStrategy.Convert(field, dataField.Pattern, cultureInfo);
            }
            catch (Exception ex)
            {
                this.errorReport.AddImportCSVErrorRow(new ImportCSVErrorRow(row, dataField, Resource.GetString("S773"), readLine, ex));
                return null;
            }
        }

        public List<object[]> DataRows
        {
            get
            {
                return this.dataRows;
            }
        }

        public ImportCSVErrorReport ErrorReport
        {
            get
            {
                return this.errorReport;
            }
        }
    }
}
