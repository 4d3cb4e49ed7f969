namespace FIBUExport.Configuration
{
    /// <summary>
    /// The configuration the program works with: one SingleConfiguration shared by all code,
    /// saved to the configuration folder of the current client.
    /// </summary>
    public class FibuSyncConfiguration : SingleConfiguration
    {
        private static FibuSyncConfiguration instance;

        public static FibuSyncConfiguration Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new FibuSyncConfiguration();
                }
                return instance;
            }
        }

        public void serialize()
        {
            serialize(MasterConfiguration.Instance.FibuPath.CONFIG_PATH);
        }

        public void serializeSettings()
        {
            serializeSettings(MasterConfiguration.Instance.FibuPath.CONFIG_PATH);
        }
    }
}
