// Stand-in: replacement of the FibuSync SOAP service (rpc/encoded, urn:FibuSyncwsdl) that the CCV,
// Innocard and Coop connectors call: GetUniqueID, GetMerchantStructure, GetFinancialData.
// Each back end reads data/fibusync-{backend}.xml (users, merchant structure, RAF messages).
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace EftServers
{
    public class FibuSyncServer
    {
        private readonly string dataFolder;
        private readonly Sessions sessions = new Sessions();

        public FibuSyncServer(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        public Response Handle(string backend, string body)
        {
            string file = Path.Combine(dataFolder, "fibusync-" + backend + ".xml");
            if (!File.Exists(file))
                return new Response(404, "text/plain", "Unknown back end " + backend);
            XElement data = XElement.Load(file);

            XElement operation = Soap.Operation(body);
            string name = operation.Name.LocalName;
            string result;
            try
            {
                switch (name)
                {
                    case "GetUniqueID":
                        result = Login(data, Soap.Parameter(operation, "UserId"), Soap.Parameter(operation, "Password"));
                        break;
                    case "GetMerchantStructure":
                        sessions.Check(Soap.Parameter(operation, "UniqueId"));
                        result = Records.MerchantStructure(data.Element("MerchantStructure").Elements().First(), Soap.Parameter(operation, "RootMerchantId")).ToString();
                        break;
                    case "GetFinancialData":
                        sessions.Check(Soap.Parameter(operation, "UniqueId"));
                        result = Records.FinancialData(data.Element("FinancialData").Elements().First(), Soap.Parameter(operation, "RootMerchantId"),
                            int.Parse(Soap.Parameter(operation, "SequenceNr")), int.Parse(Soap.Parameter(operation, "MaxBlocNumber"))).ToString();
                        break;
                    default:
                        return Soap.Fault("Unknown operation " + name);
                }
            }
            catch (InvalidOperationException ex)
            {
                return Soap.Fault(ex.Message);
            }

            // The part is written in the namespace the client wrote its own parts in (rpc parts are
            // unqualified; Mono's client qualifies them with the wrapper's namespace).
            XNamespace partNs = operation.Elements().First().Name.Namespace;
            var answer = new XElement(XName.Get(name + "Response", "urn:FibuSyncwsdl"), new XElement(partNs + "return", result));
            return Soap.Envelope(answer.ToString(SaveOptions.DisableFormatting));
        }

        /// <summary>A Login document with a new UniqueID for a known user; without one otherwise.</summary>
        private string Login(XElement data, string userId, string password)
        {
            string uniqueId = sessions.Login(data, userId, password);
            return uniqueId == null
                ? "<Login><Error>Invalid user or password</Error></Login>"
                : "<Login><UniqueID>" + uniqueId + "</UniqueID></Login>";
        }
    }
}
