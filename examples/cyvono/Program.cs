/*
 * Builds all three proxies on one Connector, so they share its host, port and login state. The
 * payment request takes the Connector's current login token, so the single Login through documents
 * serves every later call. The job prints the document before the payment and again after it, so
 * the two lines show the effect of the booking.
 */
using CyvoNo.Common;
using CyvoNo.CustomerService;
using CyvoNo.DocumentService;
using CyvoNo.PaymentService;
using System;

// CyvoNo job: login, book a payment for a customer's open document, read the document back, logout.
// Start the stand-in first: mono stubs/AbacusServer/bin/Debug/net48/AbacusServer.exe 40000
// Usage: cyvono-example.exe [port] [documentNumber]
public static class Program
{
    public static int Main(string[] args)
    {
        int port = args.Length > 0 ? int.Parse(args[0]) : 40000;
        // Without arguments, port 40000 and document 5001 are used; int.Parse and long.Parse throw
        // on non-numeric input.
        long documentNumber = args.Length > 1 ? long.Parse(args[1]) : 5001;

        Connector connector = new Connector("7777", "fibu", "fibu-2024", "127.0.0.1", port);
        connector.LoggingHandler += (title, message, always) => Console.WriteLine("  log: " + title);
        DocumentProxy documents = new DocumentProxy(connector);
        CustomerProxy customers = new CustomerProxy(connector);
        PaymentProxy payments = new PaymentProxy(connector);

        Console.WriteLine("Login: " + documents.Login());

        DocumentComType document = documents.GetDocumentInfo(documentNumber);
        CustomerComType customer = customers.GetCustomerInfo(document.CustomerNumber);
        Console.WriteLine("Document {0} of customer {1} ({2}): {3} {4:0.00}, open {5:0.00}, status {6}", document.Number, customer.CustomerNumber, customer.CodeName,
            document.Currency, document.Amount, document.AmountOI, document.StatusIdentification);

        // Books the whole open amount read just before; the customer number is narrowed to int for
        // Insert.
        PaymentComType payment = payments.Insert(document.Number, document.AmountOI, document.Currency, DateTime.Today, "Zahlung Rechnung " + document.Number, (int)document.CustomerNumber);
        Console.WriteLine("Payment booked: {0} {1:0.00} on {2:dd.MM.yyyy}", payment.Currency, payment.Amount, payment.PaymentDate);

        // Reads the document again so its open amount and status after the booking can be set
        // against the first printed line.
        document = documents.GetDocumentInfo(documentNumber);
        Console.WriteLine("Document {0} now: open {1:0.00}, status {2}", document.Number, document.AmountOI, document.StatusIdentification);

        // Each proxy logs out in turn, all on the same Connector.
        documents.Logout();
        customers.Logout();
        payments.Logout();
        Console.WriteLine("Logout");
        return 0;
    }
}
