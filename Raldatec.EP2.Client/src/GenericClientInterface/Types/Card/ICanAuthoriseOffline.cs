/*
 * IsOfflineApproved can be set, while AuthoriseOffline is read-only.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Types.Card
{
    public interface ICanAuthoriseOffline
    {
        bool IsOfflineApproved { get; set; }

        bool AuthoriseOffline { get; }
    }
}
