namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Raised by ReadKeyMedium with the path of the key file it found.
    /// </summary>
    public delegate void KeyFileEvent(string keyFile);
}
