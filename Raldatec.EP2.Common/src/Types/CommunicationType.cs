namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// Communication type (CommType) between terminal and card; NotPresent leaves the element out.
    /// </summary>
    public enum CommunicationType : short
    {
        NotPresent = 0,
        APDU_T1 = 4,
    }
}
