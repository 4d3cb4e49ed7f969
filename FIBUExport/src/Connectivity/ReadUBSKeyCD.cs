/*
 * Looks for keys.dat at the root of CD drives and accepts it only if its first line contains a
 * fixed marker text.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FIBUExport.Connectivity
{
    public class ReadUBSKeyCD : ReadKeyMedium
    {        
        public ReadUBSKeyCD(KeyFileEvent keyFileLocatedEventHandler)
        {
            Initialize("keys.dat", DriveType.CDRom, keyFileLocatedEventHandler);
        }
                
        /// <summary>
        /// Any read error gives false, including an empty file, where ReadLine returns null.
        /// </summary>
        public override bool CheckKeyFile(string keyFileCandidate)
        {
            try
            {
                using (StreamReader sr = new StreamReader(keyFileCandidate))
                {
                    if (sr.ReadLine().IndexOf("UBS XC KEYFILE") >= 0)
                    {
                        return true;
                    }
                }

                return false;
            }
            catch
            {
                return false;
            }
        }
    }
}
