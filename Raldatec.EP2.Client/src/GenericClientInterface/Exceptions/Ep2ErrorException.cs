/*
 * Exception that carries the Conversation in which an EP2 error was found, for callers to inspect.
 */
using System;

namespace Raldatec.EP2.Client.GenericClientInterface.Exceptions
{
    public class Ep2ErrorException : Exception
    {
        public Conversation Conversation { get; private set; }

        public Ep2ErrorException(Conversation conversation)
        {
            Conversation = conversation;
        }
    }
}
