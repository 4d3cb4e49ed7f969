/*
 * Polls all drives of one type once a second on a background thread, until a file with the
 * configured name exists at a drive root and passes CheckKeyFile; it then raises OnKeyFileLocated
 * with that path. Initialize must be called first: it stores the name and drive type, subscribes
 * the handler and starts waiting. CancelWaitForKeyMedium stops the thread by setting a flag and
 * joining it. ChooseFileManually checks a path the user supplies instead, and resumes polling if
 * the path is rejected. Subclasses override CheckKeyFile to inspect file contents.
 */
using System;
using System.IO;
using System.Threading;
using System.Windows.Forms;

namespace FIBUExport.Connectivity
{
    public class ReadKeyMedium : IReadKeyMedium
    {
        private DriveType driveType = DriveType.CDRom;
        private string keyFilename = string.Empty;
        private bool isInitialized;
        /// <summary>
        /// Set by CancelWaitForKeyMedium on the caller's thread and read by the polling loop.
        /// </summary>
        private bool isCancelWaitForKeyMedium;
        private bool isWaiting;
        private Thread waitForMediumThread;
        private string keyFile;

        protected event KeyFileEvent OnKeyFileLocated;

        public ReadKeyMedium()
        {
        }

        public void Initialize(string keyFilename, DriveType driveType, KeyFileEvent keyFileLocatedEvent)
        {
            this.keyFilename = keyFilename;
            this.driveType = driveType;
            // The handler is added with +=, so each further call to Initialize subscribes it
            // again.
            OnKeyFileLocated += keyFileLocatedEvent;
            isInitialized = true;
            BeginWaitForKeyMedium();
        }

        public void CancelWaitForKeyMedium()
        {
            if (isWaiting)
            {
                // The thread sees the flag only after its current drive scan or its one-second
                // sleep, so Join can block for about that long.
                isCancelWaitForKeyMedium = true;
                waitForMediumThread.Join();
                isWaiting = false;
            }
        }

        public void BeginWaitForKeyMedium()
        {
            // Does nothing before Initialize or while a wait is already running.
            if (!isWaiting && isInitialized)
            {
                isCancelWaitForKeyMedium = false;
                isWaiting = true;
                waitForMediumThread = new Thread(new ThreadStart(waitForKeyMedium));
                waitForMediumThread.Start();
            }
        }

        /// <summary>
        /// The loop ends when a file is found or cancel is set. The event is raised on this worker
        /// thread, not the UI thread. isWaiting stays true after a file is found, so
        /// BeginWaitForKeyMedium will not start a new thread until CancelWaitForKeyMedium resets
        /// it.
        /// </summary>
        private void waitForKeyMedium()
        {
            keyFile = null;

            while ((keyFile == null) && !isCancelWaitForKeyMedium)
            {
                keyFile = locateKeyFile();

                if (keyFile != null)
                {
                    OnKeyFileLocatedEvent();
                }
                else
                {
                    Thread.Sleep(1000);
                }
            }
        }

        protected virtual void OnKeyFileLocatedEvent()
        {
            if (OnKeyFileLocated != null)
            {
                OnKeyFileLocated(keyFile);
            }
        }

        /// <summary>
        /// Drives that are not ready, such as an empty CD tray, are skipped, and the first match in
        /// GetDrives order wins.
        /// </summary>
        private string locateKeyFile()
        {
            foreach (DriveInfo drive in DriveInfo.GetDrives())
            {
                if (drive.DriveType.Equals(driveType) && drive.IsReady)
                {
                    string keyFilePath = Path.Combine(drive.RootDirectory.FullName, keyFilename);
                    if (File.Exists(keyFilePath))
                    {
                        if (CheckKeyFile(keyFilePath))
                        {
                            return keyFilePath;
                        }
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// Polling is stopped first, so the thread cannot raise the event while the candidate is
        /// checked. KeyFile is not updated here, so on true the caller keeps the path it passed.
        /// </summary>
        public bool ChooseFileManually(string keyFileCandidate)
        {
            bool result = false;
            CancelWaitForKeyMedium();

            if (CheckKeyFile(keyFileCandidate))
            {
                result = true;
            }
            else
            {
                BeginWaitForKeyMedium();
            }

            return result;
        }

        public string KeyFile
        {
            get
            {
                return keyFile;
            }
        }

        /// <summary>
        /// The base class accepts every file found under the configured name.
        /// </summary>
        public virtual bool CheckKeyFile(string keyFileCandidate)
        {
            return true;
        }
    }
}
