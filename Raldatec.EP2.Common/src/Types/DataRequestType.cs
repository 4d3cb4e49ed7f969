namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// Data request type (DataReqType) of a configuration data request.
    /// </summary>
    public enum DataRequestType : short
    {
        Full = 0,
    }
}
