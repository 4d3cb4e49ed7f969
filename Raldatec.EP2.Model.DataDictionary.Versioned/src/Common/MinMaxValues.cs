namespace Raldatec.EP2.Model.DataDictionary.Versioned.Common
{
    /// <summary>
    /// Value ranges of data elements shared by the messages.
    /// </summary>
    public static class MinMaxValues
    {
        public const int MessageNumberMin = 0;
        public const int MessageNumberMax = 9999;
    }
}
