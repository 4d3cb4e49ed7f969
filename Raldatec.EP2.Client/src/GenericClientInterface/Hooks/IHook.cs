/*
 * Base for every hook; HookPoint names the message-exchange stage it targets.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Hooks
{
    public interface IHook
    {
        HookPoint HookPoint { get; }
    }
}
