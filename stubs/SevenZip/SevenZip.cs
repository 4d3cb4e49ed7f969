// Stand-in for SevenZipSharp (namespace SevenZip), which is not served: only the members FIBUExport
// calls, handing the work to SharpCompress. The 7-Zip library path is not used.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.IO;
using System.Linq;
using SharpCompress.Archives;
using SharpCompress.Common;
using SharpCompress.Writers;

namespace SevenZip
{
    /// <summary>Archive formats the compressor writes.</summary>
    public enum OutArchiveFormat
    {
        Zip
    }

    /// <summary>Takes the path of the native 7-Zip library the original loads; SharpCompress needs none.</summary>
    public abstract class SevenZipBase
    {
        public static void SetLibraryPath(string libraryPath)
        {
        }
    }

    /// <summary>Reads the entries of an archive (zip, 7z, rar, tar, ...) from a file or a stream.</summary>
    public sealed class SevenZipExtractor : IDisposable
    {
        private readonly IArchive archive;

        public SevenZipExtractor(string archiveFullName)
        {
            archive = ArchiveFactory.Open(archiveFullName);
        }

        public SevenZipExtractor(Stream archiveStream)
        {
            archive = ArchiveFactory.Open(archiveStream);
        }

        /// <summary>The names of all entries, in archive order.</summary>
        public ReadOnlyCollection<string> ArchiveFileNames
        {
            get { return archive.Entries.Select(e => e.Key).ToList().AsReadOnly(); }
        }

        /// <summary>Writes the unpacked content of the named entry to the stream.</summary>
        public void ExtractFile(string fileName, Stream stream)
        {
            IArchiveEntry entry = archive.Entries.FirstOrDefault(e => e.Key == fileName);
            if (entry == null)
            {
                throw new ArgumentException(string.Format("Archive has no entry '{0}'.", fileName));
            }
            if (!entry.IsDirectory)
            {
                entry.WriteTo(stream);
            }
        }

        public void Dispose()
        {
            archive.Dispose();
        }
    }

    /// <summary>Packs files into an archive stream.</summary>
    public sealed class SevenZipCompressor
    {
        public OutArchiveFormat ArchiveFormat { get; set; }

        /// <summary>Each file is stored under its file name.</summary>
        public void CompressFiles(Stream archiveStream, params string[] fileFullNames)
        {
            using (IWriter writer = WriterFactory.Open(archiveStream, ArchiveType.Zip, new WriterOptions(CompressionType.Deflate) { LeaveStreamOpen = true }))
            {
                foreach (string fileFullName in fileFullNames)
                {
                    writer.Write(Path.GetFileName(fileFullName), new FileInfo(fileFullName));
                }
            }
        }
    }
}
