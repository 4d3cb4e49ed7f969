namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Records whether a card interface is contact, contactless or both.
    /// </summary>
    public enum ContactlessIndicator
    {
        ContactOnly,

        ContactAndContactless,

        ContactlessOnly,

        // Members the client (002) uses that no source gives a code for: they take free codes.
        ContactlessAndCardPresent = 3
    }
}
