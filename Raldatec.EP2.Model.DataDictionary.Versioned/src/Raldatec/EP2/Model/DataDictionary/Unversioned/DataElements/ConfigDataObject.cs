/*
 * Configuration data object names, numbered from zero in declared order.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.DataElements
{
    public enum ConfigDataObject
    {
        ACD,

        AD,

        AISD,

        CAD,

        CPTD,

        LAID,

        TACD,

        TCACD,

        TCD
    }
}
