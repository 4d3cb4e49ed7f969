using System.IO;

namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Waits for a key medium (CD, removable drive) that holds a connector's key file.
    /// </summary>
    public interface IReadKeyMedium
    {
        void Initialize(string keyFilename, DriveType driveType, KeyFileEvent keyFileLocatedEvent);

        void CancelWaitForKeyMedium();

        void BeginWaitForKeyMedium();

        bool ChooseFileManually(string keyFileCandidate);

        string KeyFile { get; }

        bool CheckKeyFile(string keyFileCandidate);
    }
}
