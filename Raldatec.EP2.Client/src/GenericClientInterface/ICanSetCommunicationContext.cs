/*
 * Covariant fluent interface whose setter returns T, letting context setting chain with further
 * calls.
 */
using Raldatec.EP2.Client.GenericClientInterface.Types;

namespace Raldatec.EP2.Client.GenericClientInterface
{
    public interface ICanSetCommunicationContext<out T>
    {
        T SetCommunicationContext(CommunicationContext communicationContext);
    }
}
