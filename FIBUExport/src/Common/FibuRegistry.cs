using Microsoft.Win32;

namespace FIBUExport.Common
{
    /// <summary>
    /// Values the setup writes to the registry. The path of the 7-Zip library is read from
    /// HKEY_LOCAL_MACHINE, else from HKEY_CURRENT_USER.
    /// </summary>
    public static class FibuRegistry
    {
        private const string FibuKey = @"SOFTWARE\FIBUExport";
        private const string Lib7ZipValue = "Lib7ZipPath";

        public const string Lib7ZipKey = FibuKey + @"\" + Lib7ZipValue;

        /// <summary>
        /// Returns null when the value is missing or empty.
        /// </summary>
        public static string GetLib7ZipFilePath()
        {
            string path = ReadValue(Registry.LocalMachine) ?? ReadValue(Registry.CurrentUser);
            return string.IsNullOrEmpty(path) ? null : path;
        }

        private static string ReadValue(RegistryKey root)
        {
            using (RegistryKey key = root.OpenSubKey(FibuKey))
            {
                return key == null ? null : key.GetValue(Lib7ZipValue) as string;
            }
        }
    }
}
