/*
 * Nested constants for the RAF client; EventIds.RAF_CLIENT holds its event id name.
 */
namespace Raldatec.EP2.Client.XmlMessageSender.MiRec
{
    internal static class Constants
    {
        internal static class EventIds
        {
            public const string RAF_CLIENT = @"Raldatec.ep2.RAF.Client";
        }
    }
}
