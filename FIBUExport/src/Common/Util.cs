/*
 * Static helpers shared across the export program: monthly XML logging and log reading,
 * check-digit validation of digit strings and hyphenated account numbers, file filters, naming,
 * archiving, hashing and upload, currency amount conversion and formatting, EFT flag bitmasks,
 * booking-text line splitting, and 7-Zip wrappers. Most methods read the shared
 * MasterConfiguration and FibuSyncConfiguration singletons on every call instead of caching
 * values, so a settings change takes effect on the next call. The class keeps one piece of state
 * of its own, a lock object that serialises writing and reading of the monthly log file. Every
 * 7-Zip entry point first sets the native library path from the registry, and throws if that path
 * is absent.
 */
namespace FIBUExport.Common
{
    using Raldatec.Utils.Common;
    using FIBUExport.Configuration;
    using FIBUExport.Resources;
    using FIBUExport.Transformation.Export;
    using FIBUExport.Transformation.Import;
    using FIBULicence;
    using SevenZip;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Diagnostics;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Security.Cryptography;
    using System.Text;
    using System.Text.RegularExpressions;
    using System.Threading;
    using System.Xml;
    using System.Xml.Linq;
    using System.Xml.Serialization;

    public class Util
    {
        /// <summary>
        /// Shared by LogMessage and GetLog, so a log file's read-modify-write never overlaps
        /// another write or a read through these methods in this process.
        /// </summary>
        private static readonly object lockVariable = new object();

        /// <summary>
        /// Appends one timestamped line to fibu.log in the log directory. The Conditional attribute
        /// drops calls to it from builds where DEBUG is not defined. Unlike LogMessage, it takes no
        /// lock.
        /// </summary>
        [Conditional("DEBUG")]
        public static void DebugPrint(string debugMessage)
        {
            if (!Directory.Exists(MasterConfiguration.Instance.FibuPath.LOG_PATH))
            {
                Directory.CreateDirectory(MasterConfiguration.Instance.FibuPath.LOG_PATH);
            }
            // FileMode.Append creates the file if it is missing and writes at its end;
            // FileShare.Write lets other writers keep the file open at the same time.
            FileStream stream = File.Open(MasterConfiguration.Instance.FibuPath.LOG_PATH + @"\fibu.log", FileMode.Append, FileAccess.Write, FileShare.Write);
            StreamWriter writer = new StreamWriter(stream);
            writer.WriteLine(formatMessage(debugMessage));
            writer.Close();
            stream.Close();
        }

        private static string formatMessage(string message)
        {
            return DateTime.Now.ToString() + " : " + message;
        }

        /// <summary>
        /// Each call loads the whole monthly XML log, appends the message's element under the
        /// FIBULog root and saves the file again, all under the lock. The cost therefore grows with
        /// the size of the month's log.
        /// </summary>
        public static void LogMessage(MessageObject logMessage)
        {
            lock (lockVariable)
            {
                XmlDocument document = new XmlDocument();
                if (!Directory.Exists(MasterConfiguration.Instance.FibuPath.LOG_PATH))
                {
                    try
                    {
                        Directory.CreateDirectory(MasterConfiguration.Instance.FibuPath.LOG_PATH);
                    }
                    catch
                    {
                        // If the log directory cannot be created, the message is dropped and the
                        // caller sees no error.
                        return;
                    }
                }
                // One file per calendar month: the name holds the two-digit month followed by the
                // four-digit year, the same pattern GetLog(DateTime) builds for reading.
                string filename = MasterConfiguration.Instance.FibuPath.LOG_PATH + @"\fibulog_" + DateTime.Now.ToString("MMyyyy") + ".xml";
                // A missing or zero-length file starts a fresh document with a FIBULog root,
                // because XmlDocument.Load fails on an empty file.
                if (File.Exists(filename) && (new FileInfo(filename).Length > 0))
                {
                    document.Load(filename);
                }
                else
                {
                    document.AppendChild(document.CreateElement("FIBULog"));
                }
                // ImportNode with deep set to true copies the element and its subtree into this
                // document; AppendChild accepts only nodes owned by the same document.
                XmlNode newChild = document.ImportNode(logMessage.getXMLElement(), true);
                document.DocumentElement.AppendChild(newChild);
                document.Save(filename);
            }
        }

        public static CollectionMessage GetLog()
        {
            return GetLog(DateTime.Now);
        }

        /// <summary>
        /// Reads the log for the month and year of the given date; day and time play no part.
        /// </summary>
        public static CollectionMessage GetLog(DateTime filename)
        {
            return GetLog("fibulog_" + filename.ToString("MMyyyy") + ".xml");
        }

        /// <summary>
        /// Rebuilds the logged messages from a file in the log directory. A missing file gives an
        /// empty list, and the result is always wrapped as an INFORMATION CollectionMessage titled
        /// Log.
        /// </summary>
        public static CollectionMessage GetLog(string filename)
        {
            List<MessageObject> list = new List<MessageObject>();
            lock (lockVariable)
            {
                string path = MasterConfiguration.Instance.FibuPath.LOG_PATH + @"\" + filename;
                if (File.Exists(path))
                {
                    XmlDocument document = new XmlDocument();
                    document.Load(path);
                    Assembly executingAssembly = Assembly.GetExecutingAssembly();
                    foreach (XmlElement element in document.DocumentElement.SelectNodes("message"))
                    {
                        if (element.GetAttribute("type").Length > 0)
                        {
                            // The type attribute names a class in the FIBUExport.Common namespace
                            // of this assembly, matched without regard to case. GetType throws if
                            // no such class exists, and the class needs a constructor that takes
                            // the XmlElement. Elements whose type attribute is empty or absent are
                            // skipped.
                            list.Add((MessageObject)Activator.CreateInstance(executingAssembly.GetType("FIBUExport.Common." + element.GetAttribute("type"), true, true), new object[] { element }));
                        }
                    }
                }
            }
            return new CollectionMessage(Classification.INFORMATION, "Log", "Log", list);
        }

        /// <summary>
        /// Splits text on a multi-character separator and keeps the empty pieces between adjacent
        /// separators, but a leading or trailing separator adds no empty piece. With separator ',':
        /// 'a,,b' gives ['a','','b'], ',a' gives ['a'] and 'a,' gives ['a']. Empty text or an empty
        /// separator gives a one-element array holding the text.
        /// </summary>
        [Obsolete("use SplitByString instead")]
        public static string[] Split(string text, string separator)
        {
            ArrayList list = new ArrayList();
            int startIndex = 0;
            if ((text.Length > 0) && (separator.Length > 0))
            {
                if (text.StartsWith(separator))
                {
                    startIndex = 0;
                }
                else
                {
                    // startIndex points at the separator before the next piece. A virtual
                    // separator placed before position 0 lets startIndex + separator.Length land
                    // on index 0 for the first piece.
                    startIndex = -separator.Length;
                }
                int separatorIndex = text.IndexOf(separator, startIndex + separator.Length);
                if (separatorIndex != -1)
                {
                    do
                    {
                        // Takes the text from the end of the previous separator to the start of
                        // the next one; a length of 0 means the two separators were adjacent.
                        list.Add(text.Substring(startIndex + separator.Length, (separatorIndex - startIndex) - separator.Length));
                        startIndex = separatorIndex;
                        separatorIndex = text.IndexOf(separator, startIndex + separator.Length);
                    }
                    while ((separatorIndex != -1) && ((startIndex + separator.Length) < text.Length));
                    // Adds the remainder after the last separator only if something follows it, so
                    // a trailing separator adds nothing.
                    if (separatorIndex == -1 && (startIndex + separator.Length) < text.Length)
                    {
                        list.Add(text.Substring(startIndex + separator.Length));
                    }
                }
                else
                {
                    if (text.StartsWith(separator))
                    {
                        list.Add(text.Substring(separator.Length));
                    }
                    else
                    {
                        list.Add(text.Clone());
                    }
                }
            }
            else
            {
                list.Add(text.Clone());
            }
            return (string[])list.ToArray(typeof(string));
        }

        /// <summary>
        /// Splits the text at each occurrence of the separator, dropping empty entries.
        /// </summary>
        /// <param name="text"></param>
        /// <param name="separator"></param>
        /// <returns></returns>
        public static string[] SplitByString(string text, string separator)
        {
            // Unlike Split, adjacent separators give no empty entries: 'a;;b' with ';' gives
            // ['a','b'], and an empty text gives an empty array.
            return text
                .Split(new string[] { separator }, StringSplitOptions.RemoveEmptyEntries);
        }

        /// <summary>
        /// Accepts only whole numbers in the long range, in the current culture's integer format
        /// (optional sign and surrounding white space). Decimals, group separators and values that
        /// overflow return false.
        /// </summary>
        public static bool isNumeric(string text)
        {
            long result;
            return Int64.TryParse(text, out result);
        }

        /// <summary>
        /// Computes one check digit for a string of 1 to 26 digits and throws a resource-formatted
        /// message for anything else. A running value starts at 0. For each digit, (running +
        /// digit) mod 10 indexes the fixed table, which gives the new running value. The check
        /// digit is (10 - running) mod 10. Traced for '12': digit 1 gives index 1 and value 9;
        /// digit 2 gives index (9+2) mod 10 = 1 and value 9; the result is (10-9) mod 10 = 1.
        /// Leading zeros leave the running value at 0 and do not change the result.
        /// </summary>
        public static int calcModulo10(string referenzNummer)
        {
            int[] modulo10mask = { 0, 9, 4, 6, 8, 2, 7, 1, 3, 5 };
            int result = 0;
            string pattern = @"^[0-9]{1,26}$";
            Regex regex = new Regex(pattern);
            if (!regex.IsMatch(referenzNummer))
            {
                throw new Exception(
                    string.Format(Resource.GetString("S750"),
                    Resource.GetString("S435"), pattern)
                    );
            }
            foreach (char c in referenzNummer.ToCharArray())
            {
                result = modulo10mask[(result + int.Parse(c.ToString())) % 10];
            }
            return (10 - result) % 10;
        }

        /// <summary>
        /// Treats the last of 2 to 27 digits as a check digit and compares it with calcModulo10 of
        /// the digits before it. By the trace above, '121' passes and '122' fails. Input outside
        /// the digit pattern throws instead of returning false.
        /// </summary>
        public static bool checkESRReferenceNumber(string referenzNummer)
        {
            string pattern = @"^[0-9]{2,27}$";
            Regex regex = new Regex(pattern);
            if (!regex.IsMatch(referenzNummer))
            {
                throw new Exception(
                    string.Format(Resource.GetString("S750"),
                    Resource.GetString("S435"), pattern)
                    );
            }
            // All digits except the last go to calcModulo10, which gives it 1 to 26 digits, inside
            // its accepted range.
            int checkSum = calcModulo10(referenzNummer.Substring(0, referenzNummer.Length - 1));
            return checkSum.Equals(int.Parse(referenzNummer[referenzNummer.Length - 1].ToString()));
        }

        /// <summary>
        /// Checks the format first and throws on a mismatch. It then expands the number into its
        /// nine-digit coded form and checks that the last digit equals calcModulo10 of the first
        /// eight.
        /// </summary>
        public static bool checkPostkontoNumber(string postkontoNummer)
        {
            if (!checkPostkontoPattern(postkontoNummer))
            {
                throw new Exception(
                    string.Format(Resource.GetString("S750"),
                    Resource.GetString("S093"), "'XX-XXXXXX-X'")
                );
            }
            string kodierZeile = getKodierzeilePostkontoNummer(postkontoNummer);
            int checkSum = calcModulo10(kodierZeile.Substring(0, kodierZeile.Length - 1));
            return checkSum.Equals(int.Parse(kodierZeile[kodierZeile.Length - 1].ToString()));
        }

        public static bool checkPostkontoPattern(string postkontoNummer)
        {
            // Two digits, a hyphen, one to six digits, a hyphen and exactly one digit; the middle
            // part is zero-padded later.
            Regex postKontoPattern = new Regex(@"^[0-9]{2}-[0-9]{1,6}-[0-9]{1}$");
            return postKontoPattern.IsMatch(postkontoNummer);
        }

        /// <summary>
        /// Builds a nine-digit string by left-padding the middle part to six digits: '01-2345-6'
        /// becomes '01' + '002345' + '6' = '010023456'. Text that does not match
        /// checkPostkontoPattern throws.
        /// </summary>
        public static string getKodierzeilePostkontoNummer(string postkontoNummer)
        {
            if (!checkPostkontoPattern(postkontoNummer))
            {
                throw new Exception(
                    string.Format(Resource.GetString("S750"),
                    Resource.GetString("S093"), "'XX-XXXXXX-X'")
                );
            }
            string[] tmpParts = postkontoNummer.Split('-');
            StringBuilder result = new StringBuilder();
            result.Append(tmpParts[0]);
            result.Append(tmpParts[1].PadLeft(6, '0'));
            result.Append(tmpParts[2]);
            return result.ToString();
        }

        /// <summary>
        /// Returns the path of a copy of the embedded resource in the temp folder. The copy is
        /// written only if no file of that name exists there yet, so an existing copy is reused
        /// unchanged. Content passes through a StreamReader and StreamWriter, so it is handled as
        /// text. If the resource is absent, nothing is written but the path is still returned.
        /// </summary>
        public static string CopyResourceToTempFile(Assembly assembly, string name)
        {
            string fullPath = Path.Combine(Path.GetTempPath(), name);
            if (!File.Exists(fullPath))
            {
                Stream manifestResourceStream = assembly.GetManifestResourceStream(name);
                if (manifestResourceStream != null)
                {
                    StreamReader reader = new StreamReader(manifestResourceStream);
                    fullPath = Path.Combine(Path.GetTempPath(), name);
                    StreamWriter writer = new StreamWriter(fullPath, false);
                    writer.Write(reader.ReadToEnd());
                    writer.Flush();
                    writer.Close();
                }
            }
            return fullPath;
        }

        /// <summary>
        /// language.xml sits directly in the configured FIBU root folder.
        /// </summary>
        private static string getLanguageFilename()
        {
            return Path.Combine(MasterConfiguration.Instance.FibuRootPath, "language.xml");
        }

        /// <summary>
        /// The file holds one XML-serialised string containing a culture name. If the file is
        /// missing, it is created holding an empty string and the empty string is returned;
        /// InitializeResources takes that to mean the current UI culture stays as it is.
        /// </summary>
        public static string getDefaultLanguage()
        {
            string filename = getLanguageFilename();
            string language = string.Empty;
            if (File.Exists(filename))
            {
                XmlSerializer serializer = new XmlSerializer(typeof(string));
                TextReader reader = new StreamReader(filename);
                language = (string)serializer.Deserialize(reader);
                reader.Close();
            }
            else
            {
                setDefaultLanguage("");
            }
            return language;
        }

        /// <summary>
        /// Writes only when the root folder already exists; otherwise the call does nothing, and
        /// getDefaultLanguage keeps returning an empty string.
        /// </summary>
        public static void setDefaultLanguage(string languageId)
        {
            string filename = getLanguageFilename();
            if (Directory.Exists(Path.GetDirectoryName(filename)))
            {
                TextWriter writer = new StreamWriter(filename);
                XmlSerializer serializer = new XmlSerializer(typeof(string));
                serializer.Serialize(writer, languageId);
                writer.Close();
            }
        }

        /// <summary>
        /// A non-empty stored culture is set as the current thread's UI culture before
        /// Resource.Initialize runs; other threads are not affected. An unknown culture name makes
        /// the CultureInfo constructor throw.
        /// </summary>
        public static void InitializeResources()
        {
            string defaultLanguage = getDefaultLanguage();
            if (defaultLanguage.Length > 0)
            {
                Thread.CurrentThread.CurrentUICulture = new CultureInfo(defaultLanguage);
            }
            Resource.Initialize();
        }

        /// <summary>
        /// Two lowercase letters taken from the UI culture name, so 'de-CH' gives 'de'. The name
        /// must have at least two characters.
        /// </summary>
        public static string GetCurrentUILangCode()
        {
            return Thread.CurrentThread.CurrentUICulture.Name.Substring(0, 2).ToLower();
        }

        /// <summary>
        /// Parses the proxy address information stored in the configuration.
        /// </summary>
        /// <param name="proxyAddressOnly">The address part of proxy.
        /// Address part will be given back by reference.</param>
        /// <returns>The port part of the proxy.</returns>

        public static int ParseProxyAddress(ref string proxyAddressOnly)
        {
            int proxyPort = -1;
            if (FibuSyncConfiguration.Instance.Settings.UseProxy)
            {
                string[] parts = FibuSyncConfiguration.Instance.Settings.Proxy.Split(new char[] { ':' });
                if ((parts.Length < 2) || (!int.TryParse(parts[parts.Length - 1], out proxyPort)))
                {
                    throw new Exception(Resource.GetString("S853"));
                }
                proxyAddressOnly = parts[parts.Length - 2].Trim(new char[] { '/' });
            }
            return proxyPort;
        }

        /// <summary>
        /// Returns the configured proxy port number.
        /// </summary>
        /// <returns>The configured proxy port number.</returns>

        public static int GetProxyPortNumber()
        {
            // Gives -1 when the proxy is disabled.
            string proxy = null;
            return ParseProxyAddress(ref proxy);
        }

        /// <summary>
        /// Returns the configured proxy address (without port).
        /// </summary>
        /// <returns>The configured proxy address.</returns>

        public static string GetProxyAddressOnly()
        {
            // Stays null when the proxy is disabled, because ParseProxyAddress then leaves it
            // unchanged.
            string result = null;
            ParseProxyAddress(ref result);
            return result;
        }

        /// <summary>
        ///     Returns a file filter string concatenated from a file type parameter
        ///     and a format string.
        /// </summary>
        /// <param name="types">
        ///     The File type.
        /// </param>
        /// <param name="formats">
        ///     The file formats.
        /// </param>
        /// <param name="allFiles">
        ///     Indicates whether to add the all files filter.
        /// </param>
        /// <returns>
        ///     The file filter.
        /// </returns>
        public static string GetFileFilter(string types, string formats, bool allFiles)
        {
            // With allFiles, the resource string S634 is appended after the formats; otherwise
            // only the trailing '|' of the formats is removed.
            if (allFiles)
            {
                return types + formats + Resource.GetString("S634");
            }
            else
            {
                return types + formats.TrimEnd('|');
            }
        }

        /// <summary>
        /// Builds the format part from one extension or from a ';'-separated list: 'csv;txt' gives
        /// ' (*.csv;*.txt)|*.csv;*.txt|', and 'xml' gives ' (*.xml)|*.xml|'.
        /// </summary>
        public static string GetFileFilter(string types, string extension)
        {
            string strTmp = string.Empty;
            if (extension.Contains(";"))
            {
                string[] arTmpExtensions = extension.Split(new char[] { ';' }, StringSplitOptions.RemoveEmptyEntries);
                string strList = string.Empty;

                foreach (string item in arTmpExtensions)
                {
                    if (strList.Length > 0)
                    {
                        strList += ";*." + item;
                    }
                    else
                    {
                        strList = item;
                    }
                }
                strTmp = string.Format(" (*.{0})|*.{0}|", strList);
            }
            else
            {
                strTmp = string.Format(" (*.{0})|*.{0}|", extension);
            }

            // The all-files entry is added for every extension except exactly '*'.
            return GetFileFilter(types, strTmp, !extension.Equals("*"));
        }

        /// <summary>
        /// Removes every dot, not only the leading one. The upper-cased extension fills the S243
        /// description and the lower-cased one fills the pattern, so '.CSV' gives the pattern
        /// '*.csv'.
        /// </summary>
        public static string GenericFileFilter(string extension, bool allFiles)
        {
            // We want to have the extension here without the leading '.'
            string tmpExt = extension.Replace(".", "");
            return GetFileFilter(string.Format(Resource.GetString("S243"), tmpExt.ToUpper()), String.Format(" (*.{0})|*.{0}|", tmpExt.ToLower()), allFiles);
        }

        public static void IbexSetRuntimeKey()
        {
            ibex4.licensing.Generator.setRuntimeKey("YOUR_IBEX_RUNTIME_KEY");
        }

        /// <summary>
        /// Calls GetLib7ZipFilePath only for its effects; the return value is discarded.
        /// </summary>
        public static void InitRegistryKeys()
        {
            FibuRegistry.GetLib7ZipFilePath();
        }

        /// <summary>
        /// Ordinal, case-sensitive comparison with the configured lead currency; any other code
        /// counts as foreign.
        /// </summary>
        public static bool IsForeignCurrency(string currencyCode)
        {
            return (currencyCode != FibuSyncConfiguration.Instance.Settings.LeadCurrency);
        }

        /// <summary>
        /// This method and the two after it return fields of CurrencyHelper.GetCurrencyInfo for the
        /// code.
        /// </summary>
        public static string VerifyCurrency(string currencyCode)
        {
            return CurrencyHelper.GetCurrencyInfo(currencyCode).CurrencyCode;
        }

        public static int GetCurrencyDecimalDigits(string currencyCode)
        {
            return CurrencyHelper.GetCurrencyInfo(currencyCode).DecimalDigits;
        }

        public static int GetCurrencyDecimalFactor(string currencyCode)
        {
            // Ten to the power of the currency's decimal digits: 2 digits give 100, 0 digits give
            // 1.
            return (int)Math.Pow(10, GetCurrencyDecimalDigits(currencyCode));
        }

        public static decimal ConvertAmount(long amount, string currencyCode)
        {
            // Converts an amount in minor units into major units: 12345 with a factor of 100 gives
            // 123.45. Decimal division avoids binary floating-point rounding.
            return ((decimal)amount) / (decimal)GetCurrencyDecimalFactor(currencyCode);
        }

        public static string FormatAmount(long amount, string currencyCode)
        {
            return FormatAmount(amount, currencyCode, false);
        }

        /// <summary>
        /// Converts minor units with ConvertAmount, then formats the result with the currency's
        /// number of decimal digits.
        /// </summary>
        public static string FormatAmount(long amount, string currencyCode, bool showNumberGroupSeparator)
        {
            return FormatAmount(ConvertAmount(amount, currencyCode), currencyCode, showNumberGroupSeparator);
        }

        /// <summary>
        /// Formats an amount by setting appropriate number of digits.
        /// </summary>
        /// <param name="amount"></param>
        /// <param name="currencyCode"></param>
        /// <param name="showNumberGroupSeparator"></param>
        /// <returns>Formatted amount</returns>
        public static string FormatAmount(decimal amount, string currencyCode, bool showNumberGroupSeparator)
        {
            // Uses the current culture's "n" format, or "f" without grouping, with the currency's
            // number of decimal digits.
            return amount.ToString((showNumberGroupSeparator ? "n" : "f") + GetCurrencyDecimalDigits(currencyCode).ToString(CultureInfo.InvariantCulture));
        }

        /// <summary>
        /// Every ';' becomes ':', so the returned text contains no semicolons.
        /// </summary>
        public static string FormatCSVText(string text)
        {
            return text.Replace(';', ':');
        }

        /// <summary>
        /// Return SHA1 Hashcode of a file, returned as a byte array.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>Byte array containing hashValue</returns>
        public static byte[] GetSHA1BinHash(string fileName)
        {
            byte[] result;
            // Hashes the file as a stream, so its content is not loaded into memory all at once;
            // the result is 20 bytes.
            SHA1CryptoServiceProvider sha1 = new SHA1CryptoServiceProvider();
            using (FileStream fileStream = File.OpenRead(fileName))
            {
                result = sha1.ComputeHash(fileStream);
            }
            return result;
        }

        /// <summary>
        /// Return SHA1 Hashcode of a file, returned as a string in hexadecimal format.
        /// </summary>
        /// <param name="fileName"></param>
        /// <returns>Returns SHA1 number of file as string in Hex</returns>
        public static string GetSHA1Hash(string fileName)
        {
            // Gives 40 upper-case hex characters, since the dashes from BitConverter are removed.
            return BitConverter.ToString(GetSHA1BinHash(fileName)).Replace("-", "");
        }

        /// <summary>
        /// Sends the file as the request's multipart/form-data body, one file part under the
        /// given field name and the file's bare name.
        /// </summary>
        public static void WriteMultipartFile(System.Net.HttpWebRequest request, string fieldName, string fileName)
        {
            // A new GUID in 'N' form (32 hex digits) for each request gives a boundary string that
            // is very unlikely to appear inside the file bytes.
            string boundary = "----" + Guid.NewGuid().ToString("N");
            request.ContentType = "multipart/form-data; boundary=" + boundary;

            // Part header: the opening boundary, a Content-Disposition line with the field name
            // and the file's bare name, and a generic binary content type, ending with the blank
            // line that separates headers from content.
            byte[] head = Encoding.UTF8.GetBytes("--" + boundary + "\r\nContent-Disposition: form-data; name=\"" + fieldName + "\"; filename=\"" +
                Path.GetFileName(fileName) + "\"\r\nContent-Type: application/octet-stream\r\n\r\n");
            byte[] content = File.ReadAllBytes(fileName);
            // Closing boundary; the trailing '--' ends the multipart body.
            byte[] tail = Encoding.UTF8.GetBytes("\r\n--" + boundary + "--\r\n");
            // ContentType has to be set before GetRequestStream, because headers cannot change
            // once the request stream is obtained. The whole file has already been read into
            // memory at this point.
            using (Stream uploadStream = request.GetRequestStream())
            {
                uploadStream.Write(head, 0, head.Length);
                uploadStream.Write(content, 0, content.Length);
                uploadStream.Write(tail, 0, tail.Length);
            }
        }

        /// <summary>
        /// Finds a target path for sourceFile in destinationPath. An existing file with the same
        /// SHA-1 is reused, so the returned path may already exist. Otherwise a counter in brackets
        /// is added to the name: if 'a.txt' holds other content, 'a[1].txt' is tried, then
        /// 'a[2].txt', and so on. Each round hashes both files again.
        /// </summary>
        public static string GetSaveFilename(string sourceFile, string destinationPath)
        {
            int counter = 1;
            string targetFile = Path.Combine(destinationPath, Path.GetFileName(sourceFile));
            string baseName = Path.GetFileNameWithoutExtension(targetFile);
            string extension = Path.GetExtension(targetFile);

            while (File.Exists(targetFile) && GetSHA1Hash(sourceFile) != GetSHA1Hash(targetFile))
            {
                targetFile = Path.Combine(destinationPath, baseName + "[" + counter.ToString() + "]" + extension);
                counter++;
            }

            return targetFile;
        }

        /// <summary>
        /// Move or copy imported files to the archive.
        /// </summary>
        /// <param name="files">Files to archive</param>
        public static void ArchiveFiles(string[] files)
        {
            // With ArchivingMethod None, the files stay where they are and no directory is
            // created.
            if (FibuSyncConfiguration.Instance.Settings.ArchivingMethod == Configuration.ArchivingMethod.None)
            {
                return;
            }
            string strArchivDir = FibuSyncConfiguration.Instance.Settings.ArchivePath;
            // A configured archive folder is created once before the loop, and its creation is
            // logged.
            if (strArchivDir.Length > 0 && !Directory.Exists(strArchivDir))
            {
                Directory.CreateDirectory(strArchivDir);
                LogMessage(new LogMessage(Classification.INFORMATION, Resource.GetString("S356"), string.Format(Resource.GetString("S355"), strArchivDir)));
            }

            foreach (string item in files)
            {
                // With no configured archive folder, each file goes to an 'archive' subfolder of
                // its own folder. If the folder's path already contains 'archive' (case-sensitive,
                // anywhere in the path), the file's own folder is used instead; GetSaveFilename
                // then finds the file itself, so the file stays where it is.
                if (FibuSyncConfiguration.Instance.Settings.ArchivePath.Length == 0)
                {
                    strArchivDir = Path.GetDirectoryName(item);
                    if (!strArchivDir.Contains("archive"))
                    {
                        strArchivDir = Path.Combine(Path.GetDirectoryName(item), "archive");
                    }
                }
                if (!Directory.Exists(strArchivDir))
                {
                    Directory.CreateDirectory(strArchivDir);
                    LogMessage(new LogMessage(Classification.INFORMATION, Resource.GetString("S356"), string.Format(Resource.GetString("S355"), strArchivDir)));
                }
                string strDest = GetSaveFilename(item, strArchivDir);
                // An existing destination means identical content is already archived. The file is
                // then neither moved nor copied, and with Move it stays in its source folder.
                if (!File.Exists(strDest))
                {
                    if (FibuSyncConfiguration.Instance.Settings.ArchivingMethod == Configuration.ArchivingMethod.Move)
                    {
                        File.Move(item, strDest);
                    }
                    else if (FibuSyncConfiguration.Instance.Settings.ArchivingMethod == Configuration.ArchivingMethod.Copy)
                    {
                        File.Copy(item, strDest);
                    }
                }
            }
        }

        /// <summary>
        /// Renames Xml element name.
        /// </summary>
        /// <param name="node">XML Node/Element</param>
        /// <param name="newName">New name</param>
        /// <returns>The new name</returns>
        public static XmlElement RenameNode(XmlNode node, string newName)
        {
            // An XmlNode's name cannot be changed, so a new element is created with
            // CreateElement(newName), which takes no namespace from the old one. Attributes and
            // children are moved over, and the new element replaces the old one in its parent.
            // Nodes that are not elements give null.
            if (node.NodeType == XmlNodeType.Element)
            {
                XmlElement elem = (XmlElement)node;
                XmlElement newElem = node.OwnerDocument.CreateElement(newName);
                while (elem.HasAttributes)
                {
                    // RemoveAttributeNode detaches the attribute, so each pass takes the first
                    // remaining one until none are left.
                    newElem.SetAttributeNode(elem.RemoveAttributeNode(elem.Attributes[0]));
                }
                while (elem.HasChildNodes)
                {
                    // AppendChild moves FirstChild out of elem, so the children keep their order.
                    newElem.AppendChild(elem.FirstChild);
                }
                // A detached element is not inserted anywhere; the caller just gets the new
                // element back, and elem is left empty.
                if (elem.ParentNode != null)
                {
                    elem.ParentNode.ReplaceChild(newElem, elem);
                }
                return newElem;
            }
            return null;
        }

        /// <summary>
        /// Converts an object into a XML document with xml-serialization.
        /// </summary>
        /// <param name="obj"></param>
        /// <returns>XmlDocument containing obj</returns>
        public static XmlDocument GetXmlDocument(object obj)
        {
            // Serialises obj with an XmlSerializer for its runtime type into a UTF-8 memory
            // stream, rewinds the stream and loads it into a new XmlDocument. obj must not be
            // null, because GetType is called on it.
            MemoryStream stream = new MemoryStream();
            XmlTextWriter writer = new XmlTextWriter(stream, Encoding.UTF8);
            XmlSerializer serializer = new XmlSerializer(obj.GetType());
            serializer.Serialize(writer, obj);
            stream.Position = 0;
            XmlDocument doc = new XmlDocument();
            doc.Load(stream);
            writer.Close();
            return doc;
        }

        /// <summary>
        /// Writes an object to the log as formatted XML, if advanced logging is enabled or logging is forced.
        /// </summary>
        /// <param name="title">Name of Object</param>
        /// <param name="objectToLog">Object containing network traffic</param>
        /// <param name="logAlways">A value indicating whether to log regardless of the advanced logging setting.</param>
        public static void LogXmlNetTraffic(string title, object objectToLog, bool logAlways = false)
        {
            // Does nothing unless logAlways is set or advanced logging is on in the settings.
            if (!logAlways
                && !FibuSyncConfiguration.Instance.Settings.AdvancedLogging)
            {
                return;
            }

            string finalString = string.Empty;

            // A string that parses as XML is written out indented; if parsing fails, the raw text
            // is kept. Strings also go through the final else branch, which makes the same attempt
            // again.
            if (objectToLog is string)
            {
                finalString = objectToLog as string;
                try
                {
                    finalString = XDocument.Parse(finalString).ToString();
                }
                catch { }
            }

            // An XmlDocument is converted with the GetXDocument extension. An XDocument is printed
            // through ToString, which indents it.
            if (objectToLog is XmlDocument)
            {
                finalString = (objectToLog as XmlDocument).GetXDocument().ToString();
            }
            else if (objectToLog is XDocument)
            {
                finalString = (objectToLog as XDocument).ToString();
            }
            else
            {
                // Any other object is logged by its ToString text, indented when that text is
                // well-formed XML. objectToLog must not be null here.
                finalString = objectToLog.ToString();
                try
                {
                    finalString = XDocument.Parse(finalString).ToString();
                }
                catch
                {}
            }

            LogMessage(new LogMessage(Classification.INFORMATION, title, finalString));
        }

        /// <summary>
        /// Checks whether a date is within activation an deactivation date.
        /// </summary>
        /// <param name="dateToCompare"></param>
        /// <returns>Date is OK. (True)</returns>

        public static bool ActivationDateCheck(DateTime dateToCompare)
        {
            // Half-open range: the check includes ActivationDate and excludes DeactivationDate.
            if (dateToCompare < FibuSyncConfiguration.Instance.Settings.ActivationDate)
            {
                return false;
            }
            if (dateToCompare >= FibuSyncConfiguration.Instance.Settings.DeactivationDate)
            {
                return false;
            }
            return true;
        }

        /// <summary>
        ///     Returns the file content as a byte array.
        /// </summary>
        /// <param name="fileName">Filename</param>
        /// <returns>Filecontent in byte[]</returns>
        public static byte[] GetFileContent(string fileName)
        {
            // Reads the file in 2048-byte chunks until Read returns 0. From a partial chunk, only
            // the bytes actually read are copied.
            int count = 2048;
            byte[] buffer = new byte[2048];
            List<byte> content = new List<byte>();

            using (FileStream fileStream = File.OpenRead(fileName))
            {
                while (count > 0)
                {
                    count = fileStream.Read(buffer, 0, buffer.Length);
                    if (count == buffer.Length)
                    {
                        content.AddRange(buffer);
                    }
                    else
                    {
                        for (int lcv = 0; lcv < count; lcv++)
                        {
                            content.Add(buffer[lcv]);
                        }
                    }
                }
            }

            return content.ToArray();
        }

        /// <summary>
        ///     Gets the value of a specified property of a given object and indicates whether the result is comparable.
        /// </summary>
        /// <param name="sourceObject">
        ///     The object containing the property.
        /// </param>
        /// <param name="propertyName">
        ///     The name of the property.
        /// </param>
        /// <param name="comparabilityCheck">
        ///     A value indicating whether the test which checks whether the result is comparable has to be performed.
        /// </param>
        /// <returns>
        ///     The value of the specified property of the given object.
        /// </returns>
        public static object GetPropertyValue(object sourceObject, string propertyName, bool comparabilityCheck)
        {
            // Finds a public property by name through reflection and throws if it is absent or has
            // no getter. With comparabilityCheck, a value that is not IComparable throws; a null
            // value fails that check too, because null is not IComparable.
            Type type = sourceObject.GetType();
            PropertyInfo prop = type.GetProperty(propertyName);
            if (prop == null)
            {
                throw new Exception(String.Format("Can't find Property '{0}' in '{1}'.", propertyName, type));
            }

            if (!prop.CanRead)
            {
                throw new Exception(String.Format("Can't read Property '{0}'.", propertyName));
            }

            // Looks the property up again and invokes its getter with an empty argument array, so
            // only non-indexed properties work.
            Object value = sourceObject.GetType().GetProperty(propertyName).GetGetMethod().Invoke(sourceObject, new Object[] { });

            if (comparabilityCheck && !(value is IComparable))
            {
                throw new Exception(String.Format("The value of property '{0}' doesn't implement the IComparable Interface.", propertyName));
            }

            return value;
        }

        /// <summary>
        /// Returns the booking date of an swift transaction.
        /// </summary>
        /// <param name="swiftUmsatz">SwiftUmsatz object</param>
        /// <returns>Booking DateTime</returns>
        public static DateTime GetSwiftBookingDate(SwiftUmsatz swiftUmsatz)
        {
            // The SwiftBookingDatePropertyName setting names the property to read, and that
            // property must hold a DateTime; null or any other value fails the cast.
            return (DateTime)GetPropertyValue(swiftUmsatz, FibuSyncConfiguration.Instance.Settings.SwiftBookingDatePropertyName, false);
        }

        /// <summary>
        /// Seperates a PascalCase string into its words to make it more readable
        /// </summary>
        /// <param name="pascalCaseString">PascalCase string, e.g. SomeThingTrulyAwesome </param>
        /// <returns>A string in the form Some Thing Truly Awesome</returns>
        public static string Wordify(string pascalCaseString)
        {
            // Inserts a space before each capital letter that does not start a word:
            // 'SomeThingTruly' gives 'Some Thing Truly', and 'ABC' gives 'A B C'.
            return Regex.Replace(pascalCaseString, @"\B([A-Z])", @" $1");
        }

        /// <summary>
        /// Gets the record flag for the given <paramref name="type"/>.
        /// </summary>
        /// <param name="type">Type of the EFT2CSV record</param>
        /// <returns>The record flag for the given type</returns>
        private static int GetRecordFlag(Configuration.EFT2CSVRecordType type)
        {
            // Maps a record type to its flag value. Types missing from the switch give 0, which
            // IsFlagSet never reports as set.
            int recordFlag = 0;
            switch (type)
            {
                case Configuration.EFT2CSVRecordType.Header:
                    recordFlag = (int)Configuration.EFT2CSVRecordFlag.Header;
                    break;
                case Configuration.EFT2CSVRecordType.Reimbursement:
                    recordFlag = (int)Configuration.EFT2CSVRecordFlag.Reimbursement;
                    break;
                case Configuration.EFT2CSVRecordType.Settlement:
                    recordFlag = (int)Configuration.EFT2CSVRecordFlag.Settlement;
                    break;
                case Configuration.EFT2CSVRecordType.Batch:
                    recordFlag = (int)Configuration.EFT2CSVRecordFlag.Batch;
                    break;
                case Configuration.EFT2CSVRecordType.Transaction:
                    recordFlag = (int)Configuration.EFT2CSVRecordFlag.Transaction;
                    break;
                case Configuration.EFT2CSVRecordType.Footer:
                    recordFlag = (int)Configuration.EFT2CSVRecordFlag.Footer;
                    break;
            }

            return recordFlag;
        }

        /// <summary>
        /// Checks if the a given eft record type is enabled for export
        /// </summary>
        /// <param name="type">The eft record type</param>
        /// <returns>True if it is enabled, otherwise false</returns>
        public static bool IsRecordFlagEnabled(Configuration.EFT2CSVRecordType type)
        {
            // Tests the record type's bit in the EFT2CSVRecordFlags setting.
            int recordFlag = GetRecordFlag(type);
            return IsFlagSet(FIBUExport.Configuration.FibuSyncConfiguration.Instance.Settings.EFT2CSVRecordFlags, recordFlag);
        }

        /// <summary>
        /// Sets the record flag of the given eft recordtype.
        /// (e.g. Header, Reimbursement, Settlement, Batch, Transaction, Footer)
        /// </summary>
        /// <param name="type">The type of the eft record</param>
        /// <param name="enabled">A value indicating whether the eft record type should be exported.</param>
        public static void SetRecordFlag(Configuration.EFT2CSVRecordType type, bool enabled)
        {
            // Reads the flag mask from the settings, updates the bit for this type and writes the
            // result back to the same setting.
            int recordFlag = GetRecordFlag(type);
            int flagBitMask = FibuSyncConfiguration.Instance.Settings.EFT2CSVRecordFlags;
            FIBUExport.Configuration.FibuSyncConfiguration.Instance.Settings.EFT2CSVRecordFlags = SetFlag(flagBitMask, recordFlag, enabled);
        }

        /// <summary>
        /// Checks if then flag is present in the flagBitMask.
        /// </summary>
        /// <param name="flagBitMask">The bitmask containing the flags.</param>
        /// <param name="flag">The flag to lookup</param>
        /// <returns>True if the flag is part of the flagBitMask.</returns>
        public static bool IsFlagSet(int flagBitMask, int flag)
        {
            // True if flag and flagBitMask share any bit; a flag with several bits counts as set
            // when only one of its bits is present.
            return ((flagBitMask & flag) != 0);
        }

        /// <summary>
        /// Sets or unsets the flag in the flagBitMask.
        /// </summary>
        /// <param name="flagBitMask">The bitmask containing the flags.</param>
        /// <param name="flag">The flag to lookup</param>
        /// <param name="enabled">A value specifying whether to enable the flag or not.</param>
        /// <returns>A bit mask including or excluding the specified flag.</returns>
        public static int SetFlag(int flagBitMask, int flag, bool enabled)
        {
            int newBitMask = flagBitMask;
            if (enabled)
            {
                newBitMask |= flag;
            }
            else
            {
                // flag XOR 0xFFFF has the flag's bits off and the other low 16 bits on. For mask 7
                // and flag 2, that gives 7 & 0xFFFD = 5. Any bit above the lowest 16 is cleared as
                // well.
                newBitMask &= (flag ^ 0xFFFF); // convert bit mask to unset the flag
            }
            return newBitMask;
        }

        /// <summary>
        /// Checks if the line must be separated into two parts.
        /// <param name="MAX_LENGTH">Maximum lenght</param>
        /// <param name="bookingText">Booking text to be fitted into result lines</param>
        /// <param name="line1">First output line</param>
        /// <param name="line2">Second output line</param>
        /// </summary>
        public static void GetBookingTextLines(int MAX_LENGTH, string bookingText, out string line1, out string line2)
        {
            // Splits a booking text into two lines of at most MAX_LENGTH characters each. A
            // literal backslash-n sequence marks a preferred break. If the marker is not at the
            // start and falls within MAX_LENGTH, the text is cut there; otherwise
            // GetBookingTextSeparated fills the lines word by word. Before cutting, markers become
            // spaces and runs of white space collapse to one. Both lines are trimmed at the end,
            // and text that fits in neither line is lost.
            line1 = string.Empty;
            line2 = string.Empty;

            int breakIndex = -1;
            // Matches the two characters backslash and n as written in the text, not a newline
            // character.
            string breakTag = "\\n";
            string trimmedStr = bookingText.Trim();
            breakIndex = trimmedStr.IndexOf(breakTag);

            // An index of 0 (text that starts with the marker) or no marker at all leads to word
            // filling in the else branch.
            if (breakIndex > 0)
            {
                bookingText = bookingText.Replace(breakTag, " ").Trim(); // only one regex replace
                bookingText = Regex.Replace(bookingText, @"(\s)+", " ");
                // A marker beyond MAX_LENGTH cannot be used as the cut, so word filling is used
                // instead.
                if (breakIndex > MAX_LENGTH)
                {
                    GetBookingTextSeparated(MAX_LENGTH, bookingText, ref line1, ref line2);
                }
                else
                {
                    // Example with MAX_LENGTH 10: 'Rent\nMay' (literal backslash-n) has its marker
                    // at index 4. It becomes 'Rent May' and is cut into 'Rent' and ' May', trimmed
                    // to 'May' at the end. If the cleaned text is no longer than the index, all of
                    // it goes to line1.
                    if (bookingText.Length > breakIndex)
                    {
                        line1 = bookingText.Substring(0, breakIndex);
                        line2 = bookingText.Substring(breakIndex, bookingText.Length - breakIndex);
                        if (line2.Length > MAX_LENGTH)
                        {
                            line2 = line2.Substring(0, MAX_LENGTH);
                        }
                    }
                    else
                    {
                        line1 = bookingText;
                    }
                }
            }
            else
            {
                // Same cleanup as above, followed by plain word filling.
                bookingText = bookingText.Replace(breakTag, " ").Trim(); // only one regex replace
                bookingText = Regex.Replace(bookingText, @"(\s)+", " ");
                GetBookingTextSeparated(MAX_LENGTH, bookingText, ref line1, ref line2);
            }

            line1 = line1.Trim();
            line2 = line2.Trim();
        }

        /// <summary>
        /// Fills line1 word by word while '{line1}{word} ' stays within MAX_LENGTH. A word that
        /// does not fit goes to line2, but a later, shorter word that does fit is still added to
        /// line1. If the first word alone is too long, it is cut at MAX_LENGTH and the rest of it
        /// starts line2. line2 is then cut to MAX_LENGTH. With MAX_LENGTH 10, 'Payment for invoice'
        /// gives line1 'Payment ' and line2 'for invoice ', cut to 'for invoic'. Text within
        /// MAX_LENGTH goes entirely to line1.
        /// </summary>
        private static void GetBookingTextSeparated(int MAX_LENGTH, string bookingText, ref string line1, ref string line2)
        {
            if (bookingText.Length > MAX_LENGTH)
            {
                string[] parts = bookingText.Split(' ');
                foreach (string item in parts)
                {
                    if (string.Format("{0}{1} ", line1, item).Length > MAX_LENGTH)
                    {
                        if (String.Equals(line1, string.Empty))
                        {
                            line1 = item.Substring(0, MAX_LENGTH);
                            line2 = string.Format("{0} ", item.Substring(MAX_LENGTH, item.Length - MAX_LENGTH));
                        }
                        else
                        {
                            line2 += string.Format("{0} ", item);
                        }
                    }
                    else
                    {
                        line1 += string.Format("{0} ", item);
                    }
                }
                if (line2.Length > MAX_LENGTH)
                {
                    line2 = line2.Substring(0, MAX_LENGTH);
                }
            }
            else
            {
                line1 = bookingText;
            }
        }

        public static string GetSizedBookingText(string bookingText)
        {
            // Applies the BookingTextLimit setting; a limit of 0 or less leaves the text
            // unchanged.
            return GetResizedText(bookingText, FibuSyncConfiguration.Instance.Settings.BookingTextLimit);
        }

        /// <summary>
        /// Resizes text to a defined maximum length.
        /// </summary>
        /// <param name="text">Input text</param>
        /// <param name="maxLength">Maximum text length</param>
        /// <returns>Resized text</returns>
        public static string GetResizedText(string text, int maxLength)
        {
            // A maxLength of 0 or less means no limit; longer text is cut to its first maxLength
            // characters.
            if (maxLength <= 0 || text.Length <= maxLength)
            {
                return text;
            }
            return text.Remove(maxLength);
        }

        /// <summary>
        /// Get the fibu name of the export element at the specified <paramref name="index"/>
        /// </summary>
        /// <param name="index">The index of the element in the list of elements</param>
        /// <returns>The fibu name of the element with the given <paramref name="index"/></returns>
        public static string GetElementName(int index)
        {
            // Asks the current export instance for the element at index; if no element info comes
            // back, the result is an empty string.
            ElementInfo elementInfo = ExportHelper.Instance.getExportInstance().GetElementInfo(index);
            if (elementInfo != null)
            {
                return elementInfo.Name;
            }
            return string.Empty;
        }

        /// <summary>
        /// Verification of the input text to be sure, it does not contain captures that are not allowed.
        /// </summary>
        /// <param name="input"></param>
        /// <returns></returns>
        public static bool VerifyPlaceholderInput(string input)
        {
            // After doubled '%%' and '??' are removed, rejects text in which a '%' or '?' is
            // followed by a non-word character or ends the text. 'Rate 5%' and '% x' are rejected;
            // '%a' and '100%%' are accepted.
            string pattern = @"(\%|\?)([^\w]|$)";
            Regex rgx = new Regex(pattern);
            return ((!rgx.IsMatch(
                input.Trim().Replace("%%", "").Replace("??", "")
                )));
        }

        public static DateTime ApplyBusinessDayTimeShift(DateTime dt)
        {
            // Moves the time back by BusinessDayTimeShift hours and keeps only the date, so early
            // hours count toward the previous day. With a shift of 4, 02:00 gives the previous day
            // and 05:00 the same day. The result has no time part and DateTimeKind Unspecified.
            DateTime dtShifted = dt.AddHours(-FibuSyncConfiguration.Instance.Settings.BusinessDayTimeShift);
            return new DateTime(dtShifted.Year, dtShifted.Month, dtShifted.Day);
        }

        /// <summary>
        /// True when the SupportCommissionCurrency bit is set in the EFTSpecialFlags setting.
        /// </summary>
        public static bool IsCommissionCurrencyEnabled
        {
            get { return IsFlagSet(FibuSyncConfiguration.Instance.Settings.EFTSpecialFlags, (int)EFTSpecialFlag.SupportCommissionCurrency); }
        }

        public static bool IsOriginalCurrencyEnabled
        {
            get { return IsFlagSet(FibuSyncConfiguration.Instance.Settings.EFTSpecialFlags, (int)EFTSpecialFlag.SupportOriginalCurrency); }
        }

        /// <summary>
        /// A settlement can match only if the rule contains its product and its branch. For a rule
        /// on the commission or original amount whose currency support flag is on, the currency is
        /// not compared. In every other case, the rule's currency must equal the settlement's.
        /// </summary>
        public static bool SettlementMatchesRule(Configuration.Export.EFT.EFTBookingRule bookingRule, Settlement settlement)
        {
            // Do product first, the Currency may be ambigous
            if (bookingRule.containsProduct(settlement.Product) && bookingRule.containsBranch(settlement.LocationId))
            {
                if (bookingRule.AmountSource == AmountSourceType.CommissionAmount)
                {
                    if (IsCommissionCurrencyEnabled)
                    {
                        return true;
                    }
                }
                else if (bookingRule.AmountSource == AmountSourceType.OriginalAmount)
                {
                    if (IsOriginalCurrencyEnabled)
                    {
                        return true;
                    }
                }
                // Also reached when the amount source is commission or original but the matching
                // flag is off.
                return (bookingRule.Currency == (settlement.Currency));
            }

            return false;
        }

        #region 7-Zip

        /// <summary>
        /// Each 7-Zip entry point calls this first; a null registry value throws before the native
        /// library is used.
        /// </summary>
        private static void SevenZipSetLibraryPath()
        {
            string libraryPath = FibuRegistry.GetLib7ZipFilePath();
            if (libraryPath == null)
            {
                throw new Exception(string.Format("Missing or invalid Registry key '{0}'", FibuRegistry.Lib7ZipKey));
            }
            SevenZipBase.SetLibraryPath(libraryPath);
        }

        /// <summary>
        /// Extracts every entry of the archive into targetDirectory and returns the total size of
        /// the extracted data in bytes. Each entry is unpacked fully into memory before it is
        /// written, and an existing file with the same name is overwritten. Subfolders named in
        /// entry paths must already exist, because File.WriteAllBytes does not create them.
        /// </summary>
        public static long ExtractFiles(Stream archiveStream, string targetDirectory)
        {
            SevenZipSetLibraryPath();
            long totalSize = 0;
            using (SevenZipExtractor extractor = new SevenZipExtractor(archiveStream))
            {
                foreach (string fName in extractor.ArchiveFileNames)
                {
                    // GetExtractionPath throws for an entry that resolves outside the target
                    // directory; this stops the whole extraction, and entries written before it
                    // stay on disk.
                    string targetPath = GetExtractionPath(targetDirectory, fName);
                    MemoryStream extractStream = new MemoryStream();
                    extractor.ExtractFile(fName, extractStream);

                    File.WriteAllBytes(targetPath, extractStream.ToArray());
                    totalSize += extractStream.Length;
                }
            }

            return totalSize;
        }

        /// <summary>
        /// Resolves entryName against the full target path (the current directory when no target is
        /// given). The result must start with that path plus a separator, compared without regard
        /// to case. The separator stops 'C:\out2\x' from passing for target 'C:\out', and an entry
        /// such as '..\x' resolves outside and throws.
        /// </summary>
        private static string GetExtractionPath(string targetDirectory, string entryName)
        {
            string basePath = Path.GetFullPath(string.IsNullOrEmpty(targetDirectory) ? "." : targetDirectory);
            string prefix = basePath.EndsWith(Path.DirectorySeparatorChar.ToString()) ? basePath : basePath + Path.DirectorySeparatorChar;
            string fullPath = Path.GetFullPath(Path.Combine(basePath, entryName));
            if (!fullPath.StartsWith(prefix, StringComparison.OrdinalIgnoreCase))
            {
                throw new Exception(string.Format("Archive entry '{0}' lies outside the target directory.", entryName));
            }
            return fullPath;
        }

        /// <summary>
        /// Creates a 7-Zip archive containing all given files.
        /// </summary>
        /// <param name="fileFullNames">The list of file paths to compress.</param>
        /// <param name="archiveFormat">The format of the archive.</param>
        /// <returns>The compressed data including all files.</returns>
        public static byte[] CompressFiles(string[] fileFullNames, OutArchiveFormat archiveFormat)
        {
            // Compresses the files into an archive of the given format in a memory stream and
            // returns its bytes, so the whole archive is held in memory.
            SevenZipSetLibraryPath();
            SevenZipCompressor compressor = new SevenZipCompressor();
            compressor.ArchiveFormat = archiveFormat;
            MemoryStream outStream = new MemoryStream();
            compressor.CompressFiles(outStream, fileFullNames);

            return outStream.ToArray();
        }

        /// <summary>
        /// Initializes a 7-Zip Extractor
        /// </summary>
        /// <param name="archiveFullName">The path of the archive</param>
        /// <returns>The initialized 7-Zip extractor</returns>
        public static SevenZipExtractor Get7ZipExtractor(string archiveFullName)
        {
            // The returned extractor keeps the archive open, so the caller must dispose it.
            SevenZipSetLibraryPath();
            return new SevenZipExtractor(archiveFullName);
        }

        /// <summary>
        /// Initializes a 7-Zip Compressor
        /// </summary>
        /// <returns>The initialized 7-Zip compresser</returns>
        public static SevenZipCompressor Get7ZipCompressor()
        {
            // Returns a compressor with default settings once the library path is set.
            SevenZipSetLibraryPath();
            return new SevenZipCompressor();
        }
        #endregion

        #region LogMessage Helper Functions

        /// <summary>
        ///     Gets the fibu Application version.
        /// </summary>
        public static Version ApplicationVersion
        {
            get
            {
                return Assembly.GetExecutingAssembly().GetName().Version;
            }
        }

        /// <summary>
        ///     Gets the fibu Licence Company.
        /// </summary>
        public static string LicenceCompany
        {
            get
            {
                // Joined as 'Company, Street, Plz City'.
                return Licence.Instance.Company + ", " + Licence.Instance.Street + ", " + Licence.Instance.Plz + " " + Licence.Instance.City;
            }
        }

        /// <summary>
        ///     Gets the fibu Licence Informations.
        /// </summary>
        public static string LicenceInfo
        {
            get
            {
                // Product and licence type, separated by a space.
                return Licence.Instance.Product + " " + Licence.Instance.LicenceType;
            }
        }

        /// <summary>
        ///     Gets the fibu Current Client.
        /// </summary>
        public static string CurrentClient
        {
            // Reads and writes ACTUAL_SUB_PATH on the shared master configuration, so every later
            // reader of that property sees a new value.
            get
            {
                return MasterConfiguration.Instance.FibuPath.ACTUAL_SUB_PATH;
            }
            set
            {
                MasterConfiguration.Instance.FibuPath.ACTUAL_SUB_PATH = value;
            }
        }

        public static string LanguageCode
        {
            get
            {
                // Based on CurrentCulture, whereas GetCurrentUILangCode uses the UI culture, so
                // the two can differ.
                return CultureInfo.CurrentCulture.TwoLetterISOLanguageName;
            }
        }

        /// <summary>
        ///     Gets the fibu Software name and Version.
        /// </summary>
        public static string SoftwareName
        {
            get
            {
                return Resource.GetString("S500");
            }
        }

        #endregion
    }
}
