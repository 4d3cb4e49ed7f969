/*
 * Writes five log messages with Trace.Write, all inside a Correlation scope keyed by an order id.
 * One warning carries XML taken from an order document, and the error is written inside a second,
 * nested Correlation scope.
 */
using Raldatec.LogFramework.Client;
using Raldatec.LogFramework.Client.MessageListener;
using Raldatec.LogFramework.Common;
using Raldatec.LogFramework.Common.Types;
using System.Diagnostics;
using System.Xml;

// Writes log messages through the trace listeners set in App.config: console, file (logging.log)
// and the persistence service at 127.0.0.1:8733 (start stubs/PersistenceService first).
public static class Program
{
    private const string EventId = "Examples.Logging";

    public static void Main()
    {
        using (new Correlation("OrderId", 4711))
        {
            Trace.Write(new LogMessage(EventId, "Order received"));
            Trace.Write(new LogMessage(EventId, "Parsing order lines", LogSeverity.Debug));

            var order = new XmlDocument();
            order.LoadXml("<Order Id='4711'><MerchantPwd>secret</MerchantPwd><Amount>12.50</Amount></Order>");
            var message = new LogMessage(EventId, "Order rejected: amount over limit", LogSeverity.Warning);
            // Attaches the document returned by AppliedSecurityRules on the parsed order, not the
            // order document itself.
            message.AddXml(order.AppliedSecurityRules());
            Trace.Write(message);

            // This inner scope is disposed before the outer one, so only the error message is
            // written while both Correlation objects are alive.
            using (new Correlation("Step", "Payment"))
            {
                Trace.Write(new LogMessage(EventId, "Payment failed", LogSeverity.Error));
            }
        }
    }
}
