using System;
using System.IO;
using FIBUExport.Configuration;

namespace FIBUExport.Configuration
{
	/// <summary>
    /// Singleton implementation of a file lock.
    /// This ensures only one application instance can be running.
	/// </summary>
	public class SingleLock
	{
        #region private Members
        /// <summary>
        /// The unique singleton
        /// </summary>
        private static SingleLock instance = null;

        /// <summary>
        /// Last opened file stream
        /// </summary>
        FileStream currentFileStream = null;
        #endregion

        #region Constructor
        /// <summary>
        /// The constructor is private, so instances come only through Instance.
        /// </summary>
        private SingleLock()
        {

        }
        #endregion 

        #region public Properties
        /// <summary>
        /// Singelton instance.
        /// </summary>
        public static SingleLock Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new SingleLock();
                }
                return instance;
            }
        }
        #endregion 

        #region public Methods
        /// <summary>
        /// Opens the specified file.
        /// If file was successfully locked the return value is true.
        /// If the file is locked or a different error occurs the return value is false. 
        /// </summary>
        /// <param name="file">File to be locked.</param>
        /// <returns>True on success, false if the locking failed.</returns>
        public bool lockFile(string file)
        {
            // The previous lock is released first, so at most one file is held. A failed attempt
            // leaves no lock at all.
            unlockCurrent();

            try
            {
                // FileShare.Read lets other processes read the file, but a second writer fails to
                // open it. That failure is the lock. The stream is kept open and never written.
                currentFileStream = File.Open(file, FileMode.OpenOrCreate, FileAccess.Write, FileShare.Read);
                return true;
            }
            catch (Exception)
            {
                // Every failure, whether the file is held by another process, the folder is
                // missing or access is denied, is reported as false.
                return false;
            }            
        }

        /// <summary>
        /// Close an open file.
        /// </summary>
        public void unlockCurrent()
        {
            if (currentFileStream != null)
            {
                currentFileStream.Close();
                currentFileStream = null;
            }
        }
        #endregion 
	}
}
