/*
 * Turns bank statement files into an array of SwiftMessage objects, reading either MT940 text or
 * camt.053 XML depending on the Camt053 configuration setting. For MT940, getMT940StreamFromFiles
 * first merges every input file into one in-memory stream, unpacking archives and saving any
 * images they contain as temporary BMP files. ImportData then normalizes the line separators in
 * that stream, splits the text into messages at each :20: tag and hands each piece, with the image
 * lookup, to SwiftMessage. For camt.053, each file, or each entry of a .zip file, is loaded as
 * XML, and every Ntry element becomes one SwiftMessage carrying its statement's IBAN, owner name,
 * currency and balance. All parsing happens in the constructor; SwiftMessages only returns a copy
 * of the collected results.
 */
using System;
using System.Xml;
using System.Collections.Generic;
using System.IO;
using SevenZip;
using HtmlAgilityPack;
using System.Drawing;
using FIBUExport.Common;
using FIBUExport.Configuration;
using System.Xml.Linq;
using System.Linq;
using System.IO.Compression;
using System.Text;
using System.Globalization;

namespace FIBUExport.Transformation.Import
{
    /// <summary>
    /// Implementation data tranformation from SWIFT data.
    /// </summary>
    public class ImportSWIFTData
    {
        /// <summary>
        /// Defaults keepBalanceOnlyInfo to false, so MT940 messages that carry no transactions are
        /// dropped.
        /// </summary>
        public ImportSWIFTData(string[] dataFiles)
            : this(dataFiles, false)
        {
        }
        /// <summary>
        /// Results from all input files, appended in input order by the constructor; SwiftMessages
        /// hands out copies of this list.
        /// </summary>
        List<SwiftMessage> swiftMessages = new List<SwiftMessage>();

        /// <summary>
        /// initialization of transformation of swift data
        /// </summary>
        public ImportSWIFTData(string[] dataFiles, bool keepBalanceOnlyInfo)
        {
            // The setting decides the format for the whole batch: MT940 input is merged into one
            // stream and parsed once, while camt.053 input is parsed file by file.
            if (!Configuration.FibuSyncConfiguration.Instance.Settings.Camt053)
            {
                SWIFTDataStream swiftStream = getMT940StreamFromFiles(dataFiles);
                SwiftMessage[] messages = ImportData(swiftStream, keepBalanceOnlyInfo);
                swiftMessages.AddRange(messages);
            }
            else
            {
                foreach (string dataFile in dataFiles)
                {
                    // The check is case-sensitive, so a name ending in ".ZIP" takes the plain XML
                    // path.
                    if (dataFile.EndsWith(".zip"))
                    {
                        using (FileStream fileStream = File.OpenRead(dataFile))
                        {

                            SwiftMessage[] messages = ImportData053zip(fileStream, keepBalanceOnlyInfo);
                            swiftMessages.AddRange(messages);
                        }
                    }
                    else
                    {
                        // Here every Ntry entry becomes a message; keepBalanceOnlyInfo is not
                        // passed to this path.
                        SwiftMessage[] messages = ImportData053(dataFile);
                        swiftMessages.AddRange(messages);
                    }
                }
            }
        }

        /// <summary>
        /// converter
        /// </summary>
        SwiftMessage[] ImportData(SWIFTDataStream swiftDataStream, bool keepBalanceOnlyInfo)
        {
            // Normalizes the MT940 text so every field starts on its own line, then cuts it into
            // messages at each :20: field.
            List<SwiftMessage> swiftMessages = new List<SwiftMessage>();
            StreamReader reader = new StreamReader(swiftDataStream.SWIFTStream, Encoding.Default);  // ANSI
            string swifSource = reader.ReadToEnd();
            // Closing the reader also closes the underlying MemoryStream, so a SWIFTDataStream can
            // be parsed only once.
            reader.Close();

            // Dropping carriage returns leaves bare \n line ends, which the split delimiters below
            // rely on.
            swifSource = swifSource.Replace("\r", "");
            // Some inputs mark line breaks with "@@"; turning them into real newlines puts the
            // field tags at line starts.
            if (swifSource.IndexOf("@@") >= 0)
            {
                swifSource = swifSource.Replace("@@", "\n");
            }
            // When the text starts with a brace, every { and } in the whole text, not only the
            // first, becomes a newline, so block-wrapped content is broken into lines.
            if (swifSource.IndexOf("{") == 0)
            {
                swifSource = swifSource.Replace("{", "\n");
                swifSource = swifSource.Replace("}", "\n");
            }
            // If any :20: field is preceded by '#', every '#' in the text is treated as a line
            // separator.
            if (swifSource.Contains("#:20:"))
            {
                swifSource = swifSource.Replace("#", "\n");
            }
            // Prepending a newline lets the first message's :20: match the "\n:20:" delimiter like
            // all the others; the empty piece in front of it is then dropped by
            // RemoveEmptyEntries.
            if (swifSource.StartsWith(":20:"))
            {
                swifSource = "\n" +swifSource;
            }
            // The "\n-:20:" variant covers a message that follows a '-' terminator without a line
            // break, as when getMT940StreamFromFiles appends "\n-" and the next file starts with
            // :20:. For example "\n:20:A\n:61:x\n-:20:B" splits into "A\n:61:x" and "B".
            string[] messageArray = swifSource.Split(new string[] { "\n:20:", "\n-:20:" }, StringSplitOptions.RemoveEmptyEntries);
            foreach (string swiftMessage in messageArray)
            {
                // Split removes the delimiter, so it is put back; pieces cut at "\n-:20:" also get
                // the plain "\n:20:" prefix.
                string correctedMessage = swiftMessage.Insert(0, "\n:20:");
                if (correctedMessage == "\n")
                {
                    continue;
                }
                // Every message receives the same image dictionary built while reading archives.
                SwiftMessage swift = new SwiftMessage(correctedMessage, swiftDataStream.MT940BitmapDictionary);
                // Messages with an empty SwiftUmsaetze array are kept only when balance-only
                // information is requested.
                if (keepBalanceOnlyInfo || swift.SwiftUmsaetze.Length != 0)
                {
                    swiftMessages.Add(swift);
                }
            }
            return swiftMessages.ToArray();
        }

        /// <summary>
        /// Parses one camt.053 file: for each Stmt it collects the account IBAN, owner name and
        /// balance, then creates one SwiftMessage per Ntry with those values.
        /// </summary>
        SwiftMessage[] ImportData053(string dataFile)
        {
            List<SwiftMessage> swiftMessages = new List<SwiftMessage>();
            using (XmlReader xmlReader = XmlReader.Create(dataFile))
            {
                // Declared once per file, so a statement lacking an IBAN, owner or balance
                // inherits the value found in the previous statement of the same file.
                string IBAN = string.Empty;
                string ownerName = string.Empty;
                string currency = string.Empty;
                long balance = 0;
                XDocument oDoc = new XDocument();
                oDoc = XDocument.Load(xmlReader);
                // The empty string converts to XNamespace.None, so a document without a namespace
                // still matches the element lookups below.
                XNamespace strDefaultNamespace = string.Empty;
                if (oDoc.Root != null)
                {
                    strDefaultNamespace = oDoc.Root.Name.Namespace;
                }
                foreach (XElement document in oDoc.Elements(strDefaultNamespace + "Document"))
                {
                    foreach (XElement container in document.Elements(strDefaultNamespace + "BkToCstmrStmt"))
                    {
                        foreach (XElement statementContainer in container.Elements(strDefaultNamespace + "Stmt"))
                        {
                            foreach (XElement account in statementContainer.Elements(strDefaultNamespace + "Acct"))
                            {
                                // Descendants finds every Id under Acct, including ones without an
                                // IBAN child; for those, Element returns null, .Value throws and
                                // the empty catch skips it. The last Id that has an IBAN wins.
                                IEnumerable<XElement> xAccount = account.Descendants(strDefaultNamespace + "Id");
                                foreach (XElement accountID in xAccount)
                                {
                                    try
                                    {
                                        IBAN = accountID.Element(strDefaultNamespace + "IBAN").Value;
                                    }
                                    catch { }
                                }
                                // Same pattern for the owner: the last Ownr with an Nm child
                                // supplies the name.
                                IEnumerable<XElement> xOwner = account.Descendants(strDefaultNamespace + "Ownr");
                                foreach (XElement accountOwner in xOwner)
                                {
                                    try
                                    {
                                        ownerName = accountOwner.Element(strDefaultNamespace + "Nm").Value;
                                    }
                                    catch { }
                                }
                            }
                            // Each Bal overwrites currency and balance, so the last balance
                            // element of the statement is the one used.
                            IEnumerable<XElement> xBalance = statementContainer.Elements(strDefaultNamespace + "Bal");
                            foreach (XElement balanceContent in xBalance)
                            {
                                // Unlike IBAN and owner, a Bal without Amt or a Ccy attribute
                                // throws and aborts the whole file. The amount is kept as a whole
                                // number: Convert.ToInt64 rounds the decimal to the nearest
                                // integer, halves to even, so 1234.56 becomes 1235 and 2.5 becomes
                                // 2.
                                currency = balanceContent.Element(strDefaultNamespace + "Amt").Attribute("Ccy").Value;
                                // Convert.ToDecimal uses the invariant culture, matching the
                                // decimal point used in the file.
                                balance = Convert.ToInt64(Convert.ToDecimal(balanceContent.Element(strDefaultNamespace + "Amt").Value, CultureInfo.InvariantCulture));
                            }
                            // Every Ntry of the statement becomes a message, with the values
                            // collected above for this statement.
                            IEnumerable<XElement> elements = statementContainer.Elements(strDefaultNamespace + "Ntry");
                            foreach (XElement swift053 in elements)
                            {
                                SwiftMessage message053 = new SwiftMessage(swift053, IBAN, currency, strDefaultNamespace, balance, ownerName);
                                swiftMessages.Add(message053);
                            }
                        }
                    }
                }
            }
            return swiftMessages.ToArray();
        }

        /// <summary>
        /// Same camt.053 parsing as ImportData053, applied to each entry of a zip archive; an entry
        /// that is not XML makes XDocument.Load throw.
        /// </summary>
        SwiftMessage[] ImportData053zip(FileStream file, bool keepBalanceOnlyInfo)
        {
            List<SwiftMessage> swiftMessages = new List<SwiftMessage>();
            using (ZipArchive ziparchive = new ZipArchive(file, ZipArchiveMode.Read))
            {
                // Entries are processed in archive order, each with its own IBAN, owner and
                // balance state.
                foreach (ZipArchiveEntry entry in ziparchive.Entries)
                {
                    using (Stream dataFile = entry.Open())
                    {
                        using (XmlReader xmlReader = XmlReader.Create(dataFile))
                        {
                            string IBAN = string.Empty;
                            string ownerName = string.Empty;
                            string currency = string.Empty;
                            long balance = 0;
                            XDocument oDoc = new XDocument();
                            oDoc = XDocument.Load(xmlReader);
                            // The namespace is taken from the root element, so any camt.053
                            // version is accepted.
                            XNamespace strDefaultNamespace = oDoc.Root != null ? oDoc.Root.Name.Namespace : XNamespace.None;
                            foreach (XElement document in oDoc.Elements(strDefaultNamespace + "Document"))
                            {
                                foreach (XElement container in document.Elements(strDefaultNamespace + "BkToCstmrStmt"))
                                {
                                    foreach (XElement statementContainer in container.Elements(strDefaultNamespace + "Stmt"))
                                    {
                                        foreach (XElement account in statementContainer.Elements(strDefaultNamespace + "Acct"))
                                        {
                                            IEnumerable<XElement> xAccount = account.Descendants(strDefaultNamespace + "Id");
                                            foreach (XElement accountID in xAccount)
                                            {
                                                try
                                                {
                                                    IBAN = accountID.Element(strDefaultNamespace + "IBAN").Value;
                                                }
                                                catch { }
                                            }
                                            IEnumerable<XElement> xOwner = account.Descendants(strDefaultNamespace + "Ownr");
                                            foreach (XElement accountOwner in xOwner)
                                            {
                                                try
                                                {
                                                    ownerName = accountOwner.Element(strDefaultNamespace + "Nm").Value;
                                                }
                                                catch { }
                                            }
                                            // Here the balance is read inside the Acct loop, so a
                                            // Stmt without an Acct element keeps the currency and
                                            // balance of the previous statement in this entry.
                                            IEnumerable<XElement> xBalance = statementContainer.Elements(strDefaultNamespace + "Bal");
                                            foreach (XElement balanceContent in xBalance)
                                            {
                                                currency = balanceContent.Element(strDefaultNamespace + "Amt").Attribute("Ccy").Value;
                                                // Rounded to a whole number in the same way as in
                                                // ImportData053.
                                                balance = Convert.ToInt64(Convert.ToDecimal(balanceContent.Element(strDefaultNamespace + "Amt").Value, CultureInfo.InvariantCulture));
                                            }
                                        }
                                        IEnumerable<XElement> elements = statementContainer.Elements(strDefaultNamespace + "Ntry");
                                        foreach (XElement swift053 in elements)
                                        {
                                            SwiftMessage message053 = new SwiftMessage(swift053, IBAN, currency, strDefaultNamespace, balance, ownerName);
                                            swiftMessages.Add(message053);
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return swiftMessages.ToArray();
        }

        /// <summary>
        /// transformed bookings
        /// </summary>
        public SwiftMessage[] SwiftMessages
        {
            get
            {
                // Returns a copy, so callers cannot change the collected list.
                return swiftMessages.ToArray();
            }
        }

        /// <summary>
        /// Pairs the merged MT940 text stream with a map from image base name to the path of its
        /// temporary BMP copy.
        /// </summary>
        public class SWIFTDataStream
        {
            private Stream swiftStream;
            private Dictionary<string, string> mt940BitmapDictionary;

            public SWIFTDataStream(Stream swiftStream, Dictionary<string, string> mt940BitmapDictionary)
            {
                this.swiftStream = swiftStream;
                this.mt940BitmapDictionary = mt940BitmapDictionary;
            }

            public Stream SWIFTStream
            {
                get { return swiftStream; }
            }

            public Dictionary<string, string> MT940BitmapDictionary
            {
                get { return mt940BitmapDictionary; }
            }
        }

        /// <summary>
        /// read SWIFT data from file
        /// </summary>
        public static SWIFTDataStream getMT940StreamFromFiles(string[] fileNames)
        {
            Stream swiftStream;
            // Keys are image file names without their last four characters; values are the BMP
            // paths in the temp folder.
            Dictionary<string, string> mt940BitmapDictionary = new Dictionary<string, string>();

            // All files are written into this one MemoryStream, which is not disposed here because
            // ImportData reads and then closes it.
            swiftStream = new MemoryStream();
            foreach (string fileName in fileNames)
            {
                FileInfo fileInfo = new FileInfo(fileName);
                bool archiveExtracted = false;
                // FileInfo.Extension includes the dot and the switch compares case-sensitively, so
                // ".ZIP" or an unlisted extension is copied as plain text.
                switch (fileInfo.Extension)
                {
                    case ".7z":
                    case ".bz2":
                    case ".gz":
                    case ".tar":
                    case ".zip":
                    case ".xz":
                    case ".wim":
                    case ".arj":
                    case ".cpio":
                    case ".io":
                    case ".lzh":
                    case ".lha":
                    case ".rar":
                        // Any exception thrown while listing or extracting entries is swallowed
                        // below, leaving archiveExtracted false so the archive file itself is then
                        // copied byte for byte.
                        using (SevenZipExtractor archiveExtractor = Util.Get7ZipExtractor(fileInfo.FullName))
                        {
                            try
                            {
                                foreach (string archiveFileName in archiveExtractor.ArchiveFileNames)
                                {
                                    // Each entry is extracted into memory so its bytes can either
                                    // be appended as text or decoded as an image.
                                    MemoryStream currentExtractedFile = new MemoryStream();
                                    archiveExtractor.ExtractFile(archiveFileName, currentExtractedFile);
                                    string strippedFileName = Path.GetFileName(archiveFileName);
                                    // The extension checks are case-sensitive; anything not ending
                                    // in one of these lowercase image extensions is appended as
                                    // SWIFT text.
                                    if ((strippedFileName != string.Empty) &&
                                        (!strippedFileName.EndsWith(".jpg") &&
                                         !strippedFileName.EndsWith(".gif") &&
                                         !strippedFileName.EndsWith(".png") &&
                                         !strippedFileName.EndsWith(".pcx") &&
                                         !strippedFileName.EndsWith(".bmp") &&
                                         !strippedFileName.EndsWith(".tif")))
                                    {
                                        // SWIFT File
                                        byte[] swiftdata = currentExtractedFile.GetBuffer();
                                        // GetBuffer returns the whole internal buffer, which can
                                        // be larger than the data, so only Length bytes are
                                        // written.
                                        swiftStream.Write(swiftdata, 0, (int)currentExtractedFile.Length);
                                    }
                                    else
                                    {
                                        // image file
                                        Bitmap bmtSource = new Bitmap(currentExtractedFile);
                                        // Removing four characters assumes a dot plus a
                                        // three-letter extension: "scan01.tif" is saved as
                                        // scan01.bmp in the temp folder and registered under the
                                        // key "scan01".
                                        var pathOfBitmap = Path.Combine(Path.GetTempPath(), strippedFileName.Remove(strippedFileName.Length - 4) + ".bmp");
                                        bmtSource.Save(pathOfBitmap, System.Drawing.Imaging.ImageFormat.Bmp);

                                        // Dictionary.Add throws on a repeated base name, for
                                        // example a.png and a.gif in the same batch, and the catch
                                        // then sends the archive to the fallback copy.
                                        mt940BitmapDictionary.Add(strippedFileName.Remove(strippedFileName.Length - 4), pathOfBitmap);
                                    }
                                }
                                // Set only after every entry has been handled without an
                                // exception.
                                archiveExtracted = true;
                            }
                            catch
                            {
                                //Fallback: Dateienstream einlesen
                            }
                        }
                        break;
                    default:
                        break;
                }
                // Plain files, and archives that failed to extract, are appended in 2048-byte
                // chunks.
                if (!archiveExtracted)
                {
                    FileStream fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
                    int count = 2048;
                    byte[] bytes = new byte[2048];
                    do
                    {
                        // Read returns 0 only at end of file, which ends the loop.
                        count = fileStream.Read(bytes, 0, bytes.Length);
                        if (count > 0)
                        {
                            swiftStream.Write(bytes, 0, count);
                        }
                    } while (count > 0);
                    fileStream.Flush();
                    fileStream.Close();
                }
                // The writer is flushed but not disposed, because disposing it would close the
                // shared MemoryStream. The "\n-" written after each file ends the file's last
                // message and puts the next file's first :20: on a delimiter ImportData splits on.
                StreamWriter sw = new StreamWriter(swiftStream);
                sw.Write("\n-");
                sw.Flush();

            }
            // Rewinding lets ImportData read the merged text from the start.
            swiftStream.Position = 0;

            // return the new stream object at the beginning of the stream.
            return new SWIFTDataStream(swiftStream, mt940BitmapDictionary);

        }
    }
}
