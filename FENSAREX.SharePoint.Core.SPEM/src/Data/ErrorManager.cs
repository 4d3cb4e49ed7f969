using System.Linq.Expressions;

namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    /// <summary>
    /// Handles Error Exceptions
    /// </summary>
    public class ErrorManager
    {
        /// <summary>
        /// Logs an informational message
        /// </summary>
        /// <param name="message"></param>
        public static void LogInformation(string message)
        {
            // The entry is written under the app pool identity, because the impersonated user may
            // lack rights to the event log.
            RevertToAppPool revert = new RevertToAppPool();
            try
            {
                // Add an entry to the Application Log.
                revert.UseAppPoolIdentity();
                // Writing the entry may throw if the "SPEM" source is not registered and cannot be
                // created under this identity. Any exception is swallowed, so logging never breaks
                // the caller.
                System.Diagnostics.EventLog.WriteEntry("SPEM", message, System.Diagnostics.EventLogEntryType.Information);
            }
            catch
            { }
            finally
            { 
                // Runs even on failure, so the request returns to the impersonated user.
                revert.ReturnToImpersonatingCurrentUser(); 
            }
        }

        /// <summary>
        /// Logs an error message
        /// </summary>
        /// <param name="message"></param>
        public static void LogError(string message)
        {
            // Same identity switch as LogInformation.
            RevertToAppPool revert = new RevertToAppPool();
            try
            {
                // Add an entry to the Application Log.
                revert.UseAppPoolIdentity();
                System.Diagnostics.EventLog.WriteEntry("SPEM", message, System.Diagnostics.EventLogEntryType.Error);
            }
            catch
            { }
            finally
            { 
                revert.ReturnToImpersonatingCurrentUser();
            }
        }
    }
}
