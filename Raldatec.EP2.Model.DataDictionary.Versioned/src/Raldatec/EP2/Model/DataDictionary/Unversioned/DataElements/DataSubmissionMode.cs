namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Data submission mode of a terminal (TerminalConfigData.DataSubmissionMode).
    /// </summary>
    public enum DataSubmissionMode : short
    {
        NoDataSubmission = 0
    }
}
