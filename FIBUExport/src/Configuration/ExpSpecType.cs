namespace FIBUExport.Configuration
{
    /// <summary>
    /// Requirements an export puts on the bookings it is given (ExportSpeciality).
    /// </summary>
    public enum ExpSpecType
    {
        FCurrRateRequired,
        VATAccountRequired,
        SingelCurrRequired,
        LoaderRequired,
        ClientIdSupport
    }
}
