/*
 * Watches removable drives for the key file and judges a candidate by its file name. INTERSYS.ISS
 * is accepted on its name alone. The two INI files are accepted only if their first line starts
 * with the expected section header. The constructor starts the background search through
 * Initialize.
 */
using System;
using System.IO;
using System.Windows.Forms;

namespace FIBUExport.Connectivity
{
    public class ReadInterSystemKey : ReadKeyMedium
    {
        private const string issKeyFile = "INTERSYS.ISS";
        private const string iniComFile = "PARAMETERS.INI";
        private const string iniSesFile = "SESSIONS.INI";

        public ReadInterSystemKey(KeyFileEvent keyFileLocatedEventHandler)
        {
            Initialize(issKeyFile, DriveType.Removable, keyFileLocatedEventHandler);
        }

        /// <summary>
        /// Only the first line is read. For an empty file ReadLine returns null and StartsWith
        /// throws; CheckKeyFile catches that and reports false.
        /// </summary>
        private bool ValidateFile(string fileCandidate, string firstLineValue)
        {
            using (StreamReader file = new StreamReader(fileCandidate))
            {
                if (file.ReadLine().StartsWith(firstLineValue))
                {
                    return true;
                }
            }
            return false;
        }

        public override bool CheckKeyFile(string fileCandidate)
        {
            try
            {
                bool file = false;
                // The name is compared in upper case, so "parameters.ini" also matches, and any
                // other name gives false. The drive scan looks only for INTERSYS.ISS, so the INI
                // cases are reached through ChooseFileManually or other direct calls.
                switch (Path.GetFileName(fileCandidate).ToUpper())
                {
                    case issKeyFile:
                        file = true;
                        break;
                    case iniComFile:
                        file = ValidateFile(fileCandidate, "[InterSystem]");
                        break;
                    case iniSesFile:
                        file = ValidateFile(fileCandidate, "[Sessions]");
                        break;
                }
                return file;
            }
            catch
            {
                return false;
            }
        }
    }
}
