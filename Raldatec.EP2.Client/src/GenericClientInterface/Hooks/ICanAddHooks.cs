/*
 * Registers an IHook and returns T, so calls can keep chaining.
 */
namespace Raldatec.EP2.Client.GenericClientInterface.Hooks
{
    public interface ICanAddHooks<out T>
    {
        T AddHook(IHook hook);
    }
}
