using System;
using System.IO;
using System.Linq;
using System.Xml.Serialization;
using Raldatec.EP2.Common.Types;

namespace Raldatec.EP2.Common.Security.KeyManagement.XmlFileKeyStore
{
    /// <summary>
    /// Key Store in a filesystem. 
    /// 
    /// Does not support additions/removals after object creation
    /// Only supports read on Ep2 Private Keys
    /// </summary>
    public class XmlFileKeyStore : IEp2ServerKeyStore
    {
        /// <summary>
        /// Pattern for .net to generate to locate a file describing a private key
        /// 
        /// 1) key type
        /// 2) key identifier
        /// 3) key index
        /// </summary>
        private const string PrivateKeyFilePattern = "RsaKey_V2_{0:00}_{1}_{2:00}.xml";

        /// <summary>
        /// Fixed at construction; files added to or removed from the folder later are still seen by
        /// each lookup because GetFiles runs per call.
        /// </summary>
        private readonly DirectoryInfo folder;

        /// <summary>
        /// Throws DirectoryNotFoundException at once so a wrong path fails on startup rather than
        /// on the first key lookup.
        /// </summary>
        public XmlFileKeyStore(string folder)
        {
            this.folder = new DirectoryInfo(folder);
            if (!this.folder.Exists)
            {
                throw new DirectoryNotFoundException("Folder '" + folder + "' does not exist");
            }
        }

        /// <summary>
        /// Builds the file name from type, identifier and index, e.g. type 3, identifier bytes 0A
        /// 1B and index 5 give "RsaKey_V2_03_0A1B_05.xml" when the hex helper writes upper case.
        /// Returns null when no such file exists.
        /// </summary>
        public IRSAKey GetPrivateKey(Ep2KeyIdentifier keyIdentifier)
        {
            //Build FileName
            var formattedFile = String.Format(PrivateKeyFilePattern, (int) keyIdentifier.KeyType,
                                                Conversion.ByteArrayToHexString(keyIdentifier.KeyIdentifier),
                                                keyIdentifier.KeyIndex);

            //Only one file can match this pattern
            var file = folder.GetFiles(formattedFile).FirstOrDefault();
            // A missing file means the key is unknown, not an error; callers must check for null.
            if (file == null)
            {
                return null;
            }

            //The file has the correct content type
            var xmlSerializer = new XmlSerializer(typeof (RSAKey));
            // Opened read-only with FileShare.Read so several lookups can read the same key file
            // at once.
            using (var fs = File.Open(file.FullName, FileMode.Open, FileAccess.Read, FileShare.Read))
            {
                // The file must hold an XML-serialized RSAKey; any other content makes Deserialize
                // throw InvalidOperationException.
                var ret = xmlSerializer.Deserialize(fs);
                return (RSAKey) ret;
            }
        }
    }
}
