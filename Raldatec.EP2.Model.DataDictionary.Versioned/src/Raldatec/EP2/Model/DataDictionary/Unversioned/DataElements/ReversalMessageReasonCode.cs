namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Implicit values run from 0 to 3; inserting a member in the middle renumbers the members
    /// after it.
    /// </summary>
    public enum ReversalMessageReasonCode : short
    {
        TriggeredByAttendantOrPos,

        TriggeredByTerminal,

        CancelReservation,

        DeferredReversal,

        // Members the client (002) uses that no source gives a code for: they take free codes.
        Cancellation = 4,
        TransactionNotCompleted = 5
    }
}
