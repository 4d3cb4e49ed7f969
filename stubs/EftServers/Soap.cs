// Stand-in: SOAP 1.1 envelope helpers for the replacement FibuSync and Aduno servers.
using System.Linq;
using System.Security;
using System.Xml.Linq;

namespace EftServers
{
    public static class Soap
    {
        public static readonly XNamespace Env = "http://schemas.xmlsoap.org/soap/envelope/";

        /// <summary>The operation element inside the request's SOAP body.</summary>
        public static XElement Operation(string body) =>
            XDocument.Parse(body).Root.Element(Env + "Body").Elements().First();

        /// <summary>The text of the operation's parameter with the given local name, or null.</summary>
        public static string Parameter(XElement operation, string name) =>
            operation.Elements().FirstOrDefault(e => e.Name.LocalName == name)?.Value;

        public static Response Envelope(string bodyContent) =>
            new Response(200, "text/xml; charset=utf-8",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\">"
                + "<s:Body>" + bodyContent + "</s:Body></s:Envelope>");

        public static Response Fault(string message) =>
            new Response(500, "text/xml; charset=utf-8",
                "<s:Envelope xmlns:s=\"http://schemas.xmlsoap.org/soap/envelope/\"><s:Body><s:Fault>"
                + "<faultcode>s:Client</faultcode><faultstring>" + SecurityElement.Escape(message) + "</faultstring>"
                + "</s:Fault></s:Body></s:Envelope>");

        public static string Escape(string text) => SecurityElement.Escape(text);
    }
}
