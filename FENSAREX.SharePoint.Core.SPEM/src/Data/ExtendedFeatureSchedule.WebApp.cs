namespace FENSAREX.SharePoint.Core.SPEM.Data
{
    public partial class ExtendedFeatureSchedule
    {
        /// <summary>
        /// The owner as "Display Name (login)", or the login alone when there is no display name.
        /// </summary>
        public string OwnerCombinedName
        {
            get
            {
                return string.IsNullOrEmpty(OwnerDisplayName) || OwnerDisplayName == Owner ? Owner : string.Format("{0} ({1})", OwnerDisplayName, Owner);
            }
        }
    }
}
