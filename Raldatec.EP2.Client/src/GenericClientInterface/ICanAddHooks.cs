/*
 * Covariant fluent interface: AddHook returns T so calls can chain.
 */
using Raldatec.EP2.Client.GenericClientInterface.Hooks;

namespace Raldatec.EP2.Client.GenericClientInterface
{
    public interface ICanAddHooks<out T>
    {
        T AddHook(IHook hook);
    }
}
