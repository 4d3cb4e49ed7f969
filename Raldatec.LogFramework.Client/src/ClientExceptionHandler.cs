/*
 * Throttles log messages about failures of a repeated operation, using a caller-owned
 * LastExceptionItem passed by ref plus a caller-supplied lock. A new failure type, or the first
 * failure after success, is logged at once. A repeat of the same type is logged at most once per
 * interval. The next success logs a recovery message and resets the item to null.
 */
using System;

namespace Raldatec.LogFramework.Client
{
  public class ClientExceptionHandler
  {
    /// <summary>
    /// The same exception type is logged again only after more than 5 minutes have passed since its
    /// last write.
    /// </summary>
    static TimeSpan logRepeatInterval = TimeSpan.FromMinutes(5d);

    /// <summary>
    /// FirstOccurrence is set when the item is created, so it marks the start of the current run of
    /// same-type failures.
    /// </summary>
    public class LastExceptionItem
    {
      public Exception Exception { get; set; }
      public DateTime? FirstOccurrence { get; set; }
      public DateTime LastLogWrite { get; set; }
      public LastExceptionItem(Exception ex, DateTime lastLogWrite)
      {
        this.Exception = ex;
        this.FirstOccurrence = DateTime.UtcNow;
        this.LastLogWrite = lastLogWrite;  
      }
    }

    public delegate void Log(string message);

    /// <summary>
    /// Call after a successful operation. A recovery message is logged only if a failure is
    /// currently recorded.
    /// </summary>
    public static void ClearException(ref LastExceptionItem lastException, object lastExceptionLock, string operationName, Log logDelegate)
    {
      InternalHandleException(null, ref lastException, lastExceptionLock, operationName, logDelegate);
    }

    public static void HandleException(Exception ex, ref LastExceptionItem lastException, object lastExceptionLock, string operationName, Log logDelegate)
    {
      InternalHandleException(ex, ref lastException, lastExceptionLock, operationName, logDelegate);
    }

    /// <summary>
    /// The caller's field is updated through ref, so every caller sharing one field must also pass
    /// the same lock object.
    /// </summary>
    private static void InternalHandleException(Exception ex, ref LastExceptionItem lastException, object lastExceptionLock, string operationName, Log logDelegate)
    {
      try
      {
        // LogChanged is checked once without the lock so the common no-change case skips locking.
        // It is checked again inside the lock because another thread may have updated the item in
        // between.
        if (LogChanged(ex, ref lastException))
        {
          lock (lastExceptionLock)
          {
            if (LogChanged(ex, ref lastException))
            {
              if (ex == null && lastException != null)
              {
                string writeMessage = string.Format("{0}: ALF Client processing picked up again after failure. First failuer was around '{1} UTC.", operationName, lastException.FirstOccurrence);
                logDelegate(writeMessage);
                lastException = null;
              }
              else if (ex != null && lastException == null)
              {
                string writeMessage = string.Format("{0}: An Exception occured while trying to write the LogMessage to the designated log sink. This exception will only be logged all {2} minutes. The next successfull LogMessage delivery will be logged. Exception: {1}", operationName, ex.ToString(), logRepeatInterval.TotalMinutes);
                logDelegate(writeMessage);
                lastException = new LastExceptionItem(ex, DateTime.UtcNow);
              }
              else if (ex != null && lastException != null)
              {
                // A different exception type replaces the item and restarts both FirstOccurrence
                // and the repeat timer.
                if (ex.GetType() != lastException.Exception.GetType())
                {
                  string writeMessage = string.Format("{0}: An Exception occured while trying to write the LogMessage to the designated log sink. This exception will only be logged all {2} minutes. The next successfull LogMessage delivery will be logged. Exception: {1}", operationName, ex.ToString(), logRepeatInterval.TotalMinutes);
                  logDelegate(writeMessage);
                  lastException = new LastExceptionItem(ex, DateTime.UtcNow);
                }
                else if (DateTime.UtcNow - lastException.LastLogWrite > logRepeatInterval)
                {
                  string writeMessage = string.Format("{0}: An Exception occured while trying to write the LogMessage to the designated log sink. This exception will only be logged all {2} minutes. The next successfull LogMessage delivery will be logged. Exception: {1}", operationName, ex.ToString(), logRepeatInterval.TotalMinutes);
                  logDelegate(writeMessage);
                  lastException.LastLogWrite = DateTime.UtcNow;
                }
              }
            }
          }
        }
      }

      catch (Exception)
      {
          //nothing to do here just preventing worst case
      }
    }

    /// <summary>
    /// Repeats the branch conditions of InternalHandleException, returning true exactly when one of
    /// those branches would write a log message.
    /// </summary>
    private static bool LogChanged(Exception ex, ref LastExceptionItem lastException)
    {
      if ((ex == null && lastException != null) || (ex != null && lastException == null))
      {
        return true;
      }

      if (ex != null && lastException != null && (ex.GetType() != lastException.Exception.GetType()))
      {
        return true;
      }

      if (ex != null && lastException != null && DateTime.UtcNow - lastException.LastLogWrite > logRepeatInterval)
      {
        return true;
      }

      return false;
    }

  }
}
