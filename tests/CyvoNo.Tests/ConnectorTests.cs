using CyvoNo.Common;
using CyvoNo.CustomerService;
using CyvoNo.DocumentService;
using CyvoNo.PaymentService;
using System;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Xunit;

public class ConnectorTests : IDisposable
{
    private readonly AbacusServer.AbacusServer server;
    private readonly Connector connector;
    private readonly DocumentProxy documents;
    private readonly CustomerProxy customers;
    private readonly PaymentProxy payments;

    public ConnectorTests()
    {
        TcpListener probe = new TcpListener(IPAddress.Loopback, 0);
        probe.Start();
        int port = ((IPEndPoint)probe.LocalEndpoint).Port;
        probe.Stop();
        server = new AbacusServer.AbacusServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "abacus-data.xml"));
        server.Start(port);

        // endpoints come from App.config (port 40000); the Connector puts in the test server's port
        connector = new Connector("7777", "fibu", "fibu-2024", "127.0.0.1", port);
        documents = new DocumentProxy(connector);
        customers = new CustomerProxy(connector);
        payments = new PaymentProxy(connector);
    }

    public void Dispose()
    {
        server.Dispose();
    }

    [Fact]
    public void LoginInsertPaymentReadBackLogout()
    {
        Assert.True(documents.Login());

        DocumentComType document = documents.GetDocumentInfo(5001);
        Assert.Equal(1001, document.CustomerNumber);
        Assert.Equal(1500.00m, document.AmountOI);
        Assert.Equal(new DateTime(2024, 2, 14), document.PaymentTerm.DeadlineAsDate);
        Assert.Equal("MUSTER", customers.GetCustomerInfo(document.CustomerNumber).CodeName);

        PaymentComType booked = payments.Insert(5001, 1000.00m, "CHF", new DateTime(2024, 2, 10), "Teilzahlung", 1001);
        Assert.Equal(1000.00m, booked.Amount);
        Assert.Equal(new DateTime(2024, 2, 10), booked.PaymentDate);
        document = documents.GetDocumentInfo(5001);
        Assert.Equal(500.00m, document.AmountOI);
        Assert.Equal(StatusId.Offen, (StatusId)int.Parse(document.StatusIdentification));

        payments.Insert(5001, 500.00m, "CHF", new DateTime(2024, 2, 12), "Restzahlung", 1001);
        Assert.Equal(((int)StatusId.Erledigt).ToString(), documents.GetDocumentInfo(5001).StatusIdentification);

        documents.Logout();
        Assert.False(connector.HasLoginToken);
    }

    [Fact]
    public void UnknownNumbersGiveNull()
    {
        Assert.Null(documents.GetDocumentInfo(4711));
        Assert.Null(customers.GetCustomerInfo(4711));
    }

    [Fact]
    public void WrongPasswordFailsWithTheServiceFaultCode()
    {
        Connector wrong = new Connector("7777", "fibu", "secret", "127.0.0.1", server.Port);
        Exception ex = Assert.Throws<Exception>(() => new DocumentProxy(wrong).Login());
        Assert.StartsWith("[8002] Login failed", ex.Message);
        Assert.False(wrong.HasLoginToken);
    }

    [Fact]
    public void ExpiredSessionTokenIsReplacedByNewLogin()
    {
        Assert.True(documents.Login());
        connector.CurrentLoginToken = "expired";

        Assert.NotNull(documents.GetDocumentInfo(5001));
    }

    [Fact]
    public void FailedSessionCheckIsFollowedByNewLogin()
    {
        Assert.True(documents.Login());
        server.Dispose();
        Assert.Throws<Exception>(() => documents.GetDocumentInfo(5001));

        using (AbacusServer.AbacusServer restarted = new AbacusServer.AbacusServer(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "data", "abacus-data.xml")))
        {
            restarted.Start(server.Port);
            Assert.NotNull(documents.GetDocumentInfo(5001));
        }
    }
}
