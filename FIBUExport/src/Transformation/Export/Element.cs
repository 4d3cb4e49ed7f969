namespace FIBUExport.Transformation.Export
{
    /// <summary>
    /// The booking elements 1 to 5 of an export; the value is the element index used in the
    /// MandatoryElements and OptionalElements attributes.
    /// </summary>
    public enum Element
    {
        E1 = 1,
        E2 = 2,
        E3 = 3,
        E4 = 4,
        E5 = 5
    }
}
