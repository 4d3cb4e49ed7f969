/*
 * Exception carrying the Conversation in which a validation error was detected, for callers to
 * inspect.
 */
using System;

namespace Raldatec.EP2.Client.GenericClientInterface.Exceptions
{
    public class Ep2ValidationException : Exception
    {
        public Conversation Conversation { get; private set; }

        public Ep2ValidationException(Conversation conversation)
        {
            Conversation = conversation;
        }
    }
}
