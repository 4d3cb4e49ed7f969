namespace FENSAREX.SharePoint.Core.SPEM
{
    #region FeatureType - This is used throughout the application
    /// <summary>
    /// The kinds of feature in the Features table (its FeatureType column holds the names).
    /// </summary>
    public enum FeatureType
    {
        Admin,
        Reporting,
        Management
    }
    #endregion
}
