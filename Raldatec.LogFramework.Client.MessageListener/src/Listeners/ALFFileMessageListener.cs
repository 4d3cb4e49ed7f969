/*
 * Appends log messages as UTF-8 text to one file and rotates it by size: when the next message
 * would push the file past MaxFileSize thousand bytes, the file is renamed with a timestamp and a
 * fresh one is started. WriteLogMessage formats the text, then under a lock shared by every
 * instance WriteBuffer appends it or, on overflow, calls DeleteOldFiles, BackupFile and itself
 * again. The file name, size limit and number of kept backups live in the attribute collection;
 * the path parts used for rotation are derived from FileName once and cached in fields.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Raldatec.LogFramework.Client.MessageListener.Listeners
{
    public class ALFFileMessageListener : ALFMessageListenerBase
    {
        #region Privates variables
        /// <summary>
        /// Directory, base name, extension and base name plus extension of FileName, filled in by
        /// EnsurePaths on first use and reused afterwards.
        /// </summary>
        private string fileDirectory;
        private string fileBase;
        private string fileExtension;
        private string originalFileName;
        /// <summary>
        /// Timestamp format inserted between base name and extension in backup names;
        /// ValidateFileName uses the same format to recognise backups.
        /// </summary>
        private const string dateFormat = "yyyyMMddHHmmss";
        #endregion

        #region Public Enums
        public enum OutputFormat
        {
            Default,
            SingleLine,
            JSON
        };
        #endregion
        #region Constructors
        public ALFFileMessageListener()
        {
            // Empty. Needed for using the Trace Listener from config.
        }
        /// <summary>
        /// Used by the base class to build the error-file logger; sets the three attributes through
        /// the private setters.
        /// </summary>
        public ALFFileMessageListener(string fileName, int maxFileSize, int maxNumberOfOldFiles)
        {
            FileName = fileName;
            MaxFileSize = maxFileSize;
            MaxNumberOfOldFiles = maxNumberOfOldFiles;
        }
        #endregion

        #region Trace Listener override

        protected override void WriteLogMessage(LogMessage logMessage)
        {
            string message = GetMessage(logMessage);
            byte[] buffer = Encoding.UTF8.GetBytes(message);
            
            // This lock ensures that only ONE FileListener at a time is able to write to a file. Otherwise several listeners in
            // the system could try to write to the same file. This could lead to errors when working with the file system.
            // Locking on the type (ALFFileMessageListener) guarantees that all instances share the same lock.
            lock (typeof(ALFFileMessageListener))
            {
                WriteBuffer(buffer);
            }
        }

        private string GetMessage(LogMessage logMessage)
        {
            string message;
            // Only SingleLine and JSON append a line terminator; Default writes ToString as it is.
            switch (Format)
            {
                case OutputFormat.SingleLine:
                    message = $"{logMessage.GetAsSingleLine()}{Environment.NewLine}"; //This call uses the System Environment line terminator. Under DOS/Windows it is carriage return and line feed (\r\n). For UNIX it is a line feed (\n).
                    break;
                case OutputFormat.JSON:
                    message = $"{logMessage.GetAsJSON()}{Environment.NewLine}"; //This call uses the System Environment line terminator. Under DOS/Windows it is carriage return and line feed (\r\n). For UNIX it is a line feed (\n).
                    break;
                default:
                    message = logMessage.ToString();
                    break;
            }

            return message;
        }
        protected override string[] GetSupportedAttributes()
        {
            var l = new List<string>(base.GetSupportedAttributes());
            l.AddRange(new string[] { nameof(FileName), nameof(MaxFileSize), nameof(MaxNumberOfOldFiles), nameof(OutputFormat) });
            return l.ToArray();
        }
        #endregion 

        #region Public Properties
        /// <summary>
        /// Returns null when the attribute was never set.
        /// </summary>
        public string FileName
        {
            get
            {
                return this.Attributes[nameof(FileName)];
            }
            private set
            {
                this.Attributes[nameof(FileName)] = value;
            }
        }
        public int MaxFileSize
        {
            get
            {
                // MaxFileSize is counted in thousands of bytes (see WriteBuffer); missing or
                // non-numeric values give 1000, that is 1,000,000 bytes.
                int returnValue = 1000;
                string value = this.Attributes[nameof(MaxFileSize)];
                if (!string.IsNullOrEmpty(value))
                {
                    int tmp;
                    if (int.TryParse(value, out tmp))
                    {
                        returnValue = tmp;
                    }
                }
                return returnValue;
            }
            private set
            {
                this.Attributes[nameof(MaxFileSize)] = value.ToString();
            }
        }
        public int MaxNumberOfOldFiles
        {
            get
            {
                // Missing or non-numeric values give 10 backups.
                int returnValue = 10;
                string value = this.Attributes[nameof(MaxNumberOfOldFiles)];
                if (!string.IsNullOrEmpty(value))
                {
                    int tmp;
                    if (int.TryParse(value, out tmp))
                    {
                        returnValue = tmp;
                    }
                }
                return returnValue;
            }
            private set
            {
                this.Attributes[nameof(MaxNumberOfOldFiles)] = value.ToString();
            }
        }
        public OutputFormat Format
        {
            get
            {
                OutputFormat returnValue = OutputFormat.Default;
                string value = this.Attributes[nameof(OutputFormat)];
                if (!string.IsNullOrEmpty(value))
                {
                    returnValue = (OutputFormat)Enum.Parse(typeof(OutputFormat), value);
                }

                return returnValue;
            }
            set { this.Attributes[nameof(OutputFormat)] = value.ToString(); }
        }
        #endregion 
       
        #region Private Methods
        /// <summary>
        /// Renames the current log file to a timestamped backup in the same directory. Backup names
        /// have second resolution, so a second rotation within the same second deletes the earlier
        /// backup before the move.
        /// </summary>
        private void BackupFile()
        {
            EnsurePaths();
            string backupFileName = GetBackupFileName();

            if (File.Exists(backupFileName))
            {
                File.Delete(backupFileName);
            }

            File.Move(this.FileName, backupFileName);

            return;
        }

        private void EnsurePaths()
        {
            // Computed once from the full path of FileName and reused on every later rotation.
            if (string.IsNullOrEmpty(this.fileDirectory) || string.IsNullOrEmpty(this.fileBase))
            {
                string fullPath = Path.GetFullPath(this.FileName);
                this.fileDirectory = Path.GetDirectoryName(fullPath);
                this.fileBase = Path.GetFileNameWithoutExtension(fullPath);
                this.fileExtension = Path.GetExtension(fullPath);
                this.originalFileName = this.fileBase + this.fileExtension;
            }
        }

        private string GetBackupFileName()
        {
            string timeStamp = DateTime.Now.ToString(dateFormat);
            // Example: FileName app.log gives app followed by the 14-digit timestamp and .log, in
            // the same directory.
            string fileName = string.Format("{0}{1}{2}", this.fileBase, timeStamp, this.fileExtension);
            return Path.Combine(this.fileDirectory, fileName);
        }

        /// <summary>
        /// Runs under the type lock taken in WriteLogMessage, because the size check, rotation and
        /// retry assume no other writer touches the file in between.
        /// </summary>
        private void WriteBuffer(byte[] buffer)
        {
            EnsureFileExists();
            bool manageOldFiles = false;

            using (FileStream fs = File.Open(this.FileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read))
            {
                int maxBytes = 1000 * this.MaxFileSize;
                int bufferLength = Math.Min(buffer.Length, buffer.GetLength(0));
                fs.Seek(0, SeekOrigin.End); // Always append

                // Example with the default limit of 1,000,000 bytes: a file at 999,900 bytes takes
                // a 100-byte message but not a 200-byte one; the latter triggers rotation and is
                // written by the retry at position 0 of the new file. A message longer than the
                // limit itself can never fit and throws.
                if (fs.Position + bufferLength <= maxBytes)
                {
                    fs.Write(buffer, 0, buffer.Length);
                    fs.Flush();
                }
                else if (bufferLength <= maxBytes)
                {
                    manageOldFiles = true;
                }
                else
                {
                    throw new ApplicationException("The logmessage is larger than the MaxFileSize");
                }
            }

            // Rotation runs after the stream has been disposed, so the file is no longer held open
            // when it is moved; the recursive call then starts a new empty file via
            // EnsureFileExists.
            if (manageOldFiles)
            {
                DeleteOldFiles();
                BackupFile();
                WriteBuffer(buffer);
            }
        }

        /// <summary>
        /// Creates an empty file and sets its creation time to now when FileName does not exist
        /// yet.
        /// </summary>
        private void EnsureFileExists()
        {
            if (!File.Exists(this.FileName))
            {
                using (File.Open(this.FileName, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read)) { }; // Create
                File.SetCreationTime(this.FileName, DateTime.Now);
            }
        }

        /// <summary>
        /// Keeps the newest MaxNumberOfOldFiles - 1 backups by last write time and deletes the
        /// rest, leaving room for the backup BackupFile is about to create; with the default of 10,
        /// nine survive and the new one makes ten. The current log file is excluded by name.
        /// </summary>
        private void DeleteOldFiles()
        {
            EnsurePaths();
            DirectoryInfo di = new DirectoryInfo(this.fileDirectory);
            FileInfo[] files = di.GetFiles();
            IEnumerable<FileInfo> filesToBeDeleted = from f in files
                                                     where ValidateFileName(f.Name) && f.Name.Equals(this.originalFileName) == false
                                                     orderby f.LastWriteTime descending
                                                     select f;
            foreach (var file in filesToBeDeleted.Skip(this.MaxNumberOfOldFiles - 1))
            {
                File.Delete(file.FullName);
            }
        }

        /// <summary>
        /// A file counts as a backup only if it starts with the base name, ends with the extension
        /// and what remains after every occurrence of both is removed parses exactly as
        /// yyyyMMddHHmmss; other files in the directory are never deleted by DeleteOldFiles.
        /// </summary>
        private bool ValidateFileName(string fileName)
        {
            return (fileName.StartsWith(this.fileBase) &&
                    fileName.EndsWith(this.fileExtension) &&
                    DateTime.TryParseExact(string.IsNullOrEmpty(this.fileExtension) ? fileName.Replace(this.fileBase, string.Empty) : fileName.Replace(this.fileBase, string.Empty).Replace(this.fileExtension, string.Empty), dateFormat, null, System.Globalization.DateTimeStyles.None, out DateTime tmp));

        }

        #endregion
    }
}
