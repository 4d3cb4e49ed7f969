using Raldatec.LogFramework.Client.MessageListener.Properties;
using System.Collections.Generic;
using System.Threading;

namespace Raldatec.LogFramework.Client.MessageListener.ExtraInfoProviders
{
    /// <summary>
    /// Class for adding thread info to log messages.
    /// </summary>
    public class ThreadInfoProvider
    {
        /// <summary>
        /// Creates a new dictionary and adds the thread info to it.
        /// </summary>
        /// <returns>A Dictionary with info about the current thread.</returns>
        public static Dictionary<string, string> PopulateDictionary()
        {
            // A fresh dictionary is always empty, so the Add calls in the overload cannot hit a
            // duplicate key.
            var dict = new Dictionary<string, string>();

            PopulateDictionary(dict);

            return dict;
        }

        /// <summary>
        /// Adds info about the current thread to the supplied dictionary.
        /// </summary>
        public static void PopulateDictionary(Dictionary<string, string> dict)
        {
            var thread = Thread.CurrentThread;

            // Dictionary.Add throws on a key that is already present, so this must get a
            // dictionary without any of these keys, and calling it twice on the same dictionary
            // fails.
            dict.Add(Resources.ThreadInfo_ManagedThreadId, thread.ManagedThreadId.ToString());
            // Thread.Name is null for an unnamed thread, so this value can be null while the
            // others never are.
            dict.Add(Resources.ThreadInfo_Name, thread.Name);
            dict.Add(Resources.ThreadInfo_Priority, thread.Priority.ToString());
            dict.Add(Resources.ThreadInfo_ThreadState, thread.ThreadState.ToString());
            dict.Add(Resources.ThreadInfo_IsBackground, thread.IsBackground.ToString());
            dict.Add(Resources.ThreadInfo_IsThreadPoolThread, thread.IsThreadPoolThread.ToString());
        }
    }
}
