// Stand-in: replacement of the SIX API (OAuth2 client-credentials token, organisation structure,
// export data after a sequence number) for ConnectEFTTopasApi. Clients, structure and
// reimbursements come from data/six-api.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text;
using System.Web;
using System.Xml.Linq;

namespace EftServers
{
    public class SixApiServer
    {
        private const int TokenLifetimeSeconds = 3600;
        private readonly XElement data;
        private readonly Dictionary<string, DateTime> tokens = new Dictionary<string, DateTime>();

        public SixApiServer(string dataFolder)
        {
            data = XElement.Load(Path.Combine(dataFolder, "six-api.xml"));
        }

        public Response Handle(HttpListenerRequest request, string[] path, string body)
        {
            string resource = string.Join("/", path.Skip(1));
            if (resource == "oauth/token")
                return Token(request.Headers["Authorization"], body);

            if (!Authorized(request.Headers["Authorization"]))
                return new Response(401, "text/plain", "invalid_token");

            switch (resource)
            {
                case "api/organization-structure":
                    return Xml(data.Element("OrganizationStructureResult"));
                case "api/export-data":
                    long lastExportSeq = long.Parse(request.QueryString["lastExportSeq"]);
                    int count = int.Parse(request.QueryString["count"]);
                    return Xml(ExportData(lastExportSeq, count));
                default:
                    return new Response(404, "text/plain", "Not found");
            }
        }

        private Response Token(string authorization, string body)
        {
            if (HttpUtility.ParseQueryString(body)["grant_type"] != "client_credentials" || authorization == null || !authorization.StartsWith("Basic "))
                return new Response(400, "application/json", "{\"error\":\"invalid_request\"}");

            string[] credentials = Encoding.UTF8.GetString(Convert.FromBase64String(authorization.Substring(6))).Split(new[] { ':' }, 2);
            string clientId = HttpUtility.UrlDecode(credentials[0]);
            string secret = credentials.Length > 1 ? HttpUtility.UrlDecode(credentials[1]) : null;
            bool known = data.Element("Clients").Elements("Client")
                .Any(c => (string)c.Attribute("id") == clientId && (string)c.Attribute("secret") == secret);
            if (!known)
                return new Response(401, "application/json", "{\"error\":\"invalid_client\"}");

            string token = Guid.NewGuid().ToString("N");
            lock (tokens)
                tokens[token] = DateTime.Now.AddSeconds(TokenLifetimeSeconds);
            return new Response(200, "application/json",
                "{\"access_token\":\"" + token + "\",\"expires_in\":" + TokenLifetimeSeconds + ",\"token_type\":\"Bearer\"}");
        }

        private bool Authorized(string authorization)
        {
            if (authorization == null || !authorization.StartsWith("Bearer "))
                return false;
            lock (tokens)
                return tokens.TryGetValue(authorization.Substring(7), out DateTime expires) && expires > DateTime.Now;
        }

        /// <summary>The reimbursements whose ExportSeq follows lastExportSeq, at most count of them.</summary>
        private XElement ExportData(long lastExportSeq, int count)
        {
            XElement source = data.Element("ExportDataResult");
            XElement result = new XElement(source.Name, source.Attributes(), source.Elements().Where(e => e.Name != "Reimbursements"));
            result.Add(new XElement("Reimbursements",
                source.Element("Reimbursements").Elements("Reimbursement")
                    .Where(r => (long)r.Element("ExportSeq") > lastExportSeq)
                    .OrderBy(r => (long)r.Element("ExportSeq"))
                    .Take(count)));
            return result;
        }

        private static Response Xml(XElement element) =>
            new Response(200, "application/xml", element.ToString());
    }
}
