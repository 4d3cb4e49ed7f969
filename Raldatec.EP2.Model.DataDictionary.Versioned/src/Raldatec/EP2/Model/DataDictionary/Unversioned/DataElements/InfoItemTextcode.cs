namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    /// <summary>
    /// Text codes of the info items a terminal prompts for.
    /// </summary>
    public enum InfoItemTextcode : short
    {
        EnterMileage = 100,
        EnterCarNumber = 101,
        EnterDriverCode = 102,
        EnterFleetId = 103
    }
}
