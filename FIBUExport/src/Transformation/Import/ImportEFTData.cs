using System.Collections;
using System.Collections.Generic;

using FIBUExport.Common;
using FIBUExport.Configuration;
using FIBUExport.Configuration.Export.EFT;
using FIBUExport.Transformation.Import.EFT;

namespace FIBUExport.Transformation.Import
{
    /// <summary>
    /// Parst die Eigenschaften aller Settlements und holt relevante EFT Infos
    /// </summary>
    public class ImportEFTData
    {

        /// <summary>
        /// Initializes a new instance of the <see cref="ImportEFTData"/> class.
        /// </summary>
        /// <param name="filename">The filename.</param>
        public ImportEFTData(string filename)
        {
            // Parses the whole file in the constructor; the parser is chosen from the file itself.
            importData(filename);
        }

        /// <summary>
        /// Imports the data.
        /// </summary>
        /// <param name="filename">The filename.</param>
        private void importData(string filename)
        {
            IEftImportFinData eftFinData = ParserUtils.GetFinDataParser(filename);
            // The first and last export sequence numbers are taken from the file together with the
            // reimbursements.
            this.reimbursements = eftFinData.Import(filename, out this.firstExportSeq, out this.lastExportSeq);
        }

        /// <summary>
        /// Gets the first export seq.
        /// </summary>
        /// <value>The first export seq.</value>
        public long FirstExportSeq
        {
            get { return firstExportSeq; }
        }

        /// <summary>
        /// Gets the last export seq.
        /// </summary>
        /// <value>The last export seq.</value>
        public long LastExportSeq
        {
            get { return lastExportSeq; }
        }

        /// <summary>
        /// Gets the reimbursements.
        /// </summary>
        /// <value>The reimbursements.</value>
        public ICollection Reimbursements
        {
            // Exposed as a read-only ICollection, so callers get no list methods, though the list
            // itself is shared.
            get { return reimbursements; }
        }

        /// <summary>
        /// The reimbursements
        /// </summary>
        private List<Reimbursement> reimbursements;
        /// <summary>
        /// The first export seq
        /// </summary>
        private long firstExportSeq;
        /// <summary>
        /// The last export seq
        /// </summary>
        private long lastExportSeq;
    }
}
