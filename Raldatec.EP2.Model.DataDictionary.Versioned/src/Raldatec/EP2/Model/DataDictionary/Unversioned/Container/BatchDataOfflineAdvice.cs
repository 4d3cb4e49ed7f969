namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Container
{
    using Raldatec.EP2.Model.Extensions;

    /// <summary>
    /// Data associated with an offline advice batch item.
    /// </summary>
    /// <remarks>
    /// This class must not implement any new members, because it should synchronized "by hand" between the
    /// Object Model only Android and the fully functional touch command.
    /// </remarks>
    public class BatchDataOfflineAdvice : BatchDataFinancial
    {
    }
}
