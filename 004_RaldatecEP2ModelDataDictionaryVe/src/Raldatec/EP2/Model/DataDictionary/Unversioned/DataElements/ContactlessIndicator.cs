namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Records whether a card interface is contact, contactless or both.
    /// </summary>
    public enum ContactlessIndicator
    {
        ContactOnly,

        ContactAndContactless,

        ContactlessOnly
    }
}
