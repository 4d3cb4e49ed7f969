/*
 * Collects per-row CSV import errors in the order they are added, together with the import time.
 * ImportCSVData creates one report per instance, stamps it with DateTime.Now, and adds an entry
 * for each failed field conversion, each empty date field and each line left inside an open string
 * character.
 */
using System;
using System.Collections.Generic;

namespace FIBUExport.Transformation.Import.CSVGenericImport
{
    public class ImportCSVErrorReport
    {

        private List<ImportCSVErrorRow> importCSVErrorRows;
        private DateTime errorImportDateTime;

        public ImportCSVErrorReport()
        {
            this.importCSVErrorRows = new List<ImportCSVErrorRow>();
        }

        public void AddImportCSVErrorRow(ImportCSVErrorRow importCSVErrorRow)
        {
            this.importCSVErrorRows.Add(importCSVErrorRow);
        }

        public void WriteFile()
        {
        }

        /// <summary>
        /// Legt die Fehlerdaten fest oder ruft diese ab.
        /// </summary>
        /// <value>Fehlerdaten.</value>
        public List<ImportCSVErrorRow> ImportCSVErrorRows
        {
            get { return importCSVErrorRows; }
            // The setter replaces the list itself, so rows added before are no longer in this
            // report.
            set { importCSVErrorRows = value; }
        }

        /// <summary>
        /// Legt den Fehler-Import-DateTime fest oder ruft diesen ab.
        /// </summary>
        /// <value>Fehler-Import-DateTime.</value>
        public DateTime ErrorImportDateTime
        {
            get { return errorImportDateTime; }
            set { errorImportDateTime = value; }
        }
    }
}
