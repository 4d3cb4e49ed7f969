using System.Globalization;
using System.Resources;

namespace Raldatec.LogFramework.Client.MessageListener.Properties
{
    /// <summary>
    /// Strongly-typed access to the strings in Resources.resx.
    /// </summary>
    internal class Resources
    {
        private static ResourceManager resourceMan;

        internal static ResourceManager ResourceManager
        {
            get
            {
                if (resourceMan == null)
                {
                    resourceMan = new ResourceManager("Raldatec.LogFramework.Client.MessageListener.Properties.Resources", typeof(Resources).Assembly);
                }
                return resourceMan;
            }
        }

        internal static CultureInfo Culture { get; set; }

        internal static string ThreadInfo_ManagedThreadId => ResourceManager.GetString("ThreadInfo_ManagedThreadId", Culture);
        internal static string ThreadInfo_Name => ResourceManager.GetString("ThreadInfo_Name", Culture);
        internal static string ThreadInfo_Priority => ResourceManager.GetString("ThreadInfo_Priority", Culture);
        internal static string ThreadInfo_ThreadState => ResourceManager.GetString("ThreadInfo_ThreadState", Culture);
        internal static string ThreadInfo_IsBackground => ResourceManager.GetString("ThreadInfo_IsBackground", Culture);
        internal static string ThreadInfo_IsThreadPoolThread => ResourceManager.GetString("ThreadInfo_IsThreadPoolThread", Culture);
    }
}
