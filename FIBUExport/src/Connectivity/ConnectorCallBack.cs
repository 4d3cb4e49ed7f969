namespace FIBUExport.Connectivity
{
    /// <summary>
    /// Events a connector reports back while its credentials are set up.
    /// </summary>
    public enum ConnectorEvent
    {
    }

    /// <summary>
    /// Handler ConnectorConfigData.CallBack hands an event and its context to.
    /// </summary>
    public delegate void ConnectorCallBack(ConnectorEvent e, object ctx);
}
