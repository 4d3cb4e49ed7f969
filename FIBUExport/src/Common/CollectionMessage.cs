namespace FIBUExport.Common
{
    using FIBUExport.Configuration;
    using System.Collections.Generic;

    /// <summary>
    /// A message that holds a list of messages, e.g. the entries of one log file.
    /// </summary>
    public class CollectionMessage : MessageObject
    {
        private List<MessageObject> messages;

        public CollectionMessage(Classification classification, string title, string message, List<MessageObject> messages)
            : base(classification, title, message)
        {
            this.messages = messages ?? new List<MessageObject>();
        }

        public List<MessageObject> Messages { get { return messages; } }
    }
}
