// Stand-in: replacement of the Aduno SOAP service (IExternalService, document/literal,
// http://tempuri.org/) for ConnectEFTAduno: GetUniqueID, GetMerchantStructure, GetFinancialData
// (a list of RAF blocs). Users, structure and RAF messages come from data/aduno.xml.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;

namespace EftServers
{
    public class AdunoServer
    {
        private readonly XElement data;
        private readonly Sessions sessions = new Sessions();

        public AdunoServer(string dataFolder)
        {
            data = XElement.Load(Path.Combine(dataFolder, "aduno.xml"));
        }

        public Response Handle(string body)
        {
            XElement operation = Soap.Operation(body);
            string name = operation.Name.LocalName;
            string result;
            try
            {
                switch (name)
                {
                    case "GetUniqueID":
                        result = Soap.Escape(Login(Soap.Parameter(operation, "userId"), Soap.Parameter(operation, "password")));
                        break;
                    case "GetMerchantStructure":
                        sessions.Check(Soap.Parameter(operation, "uniqueId"));
                        result = Soap.Escape(Records.MerchantStructure(data.Element("MerchantStructure").Elements().First(), Soap.Parameter(operation, "rootMerchantId")).ToString());
                        break;
                    case "GetFinancialData":
                        sessions.Check(Soap.Parameter(operation, "uniqueId"));
                        var selected = Records.FinancialData(data.Element("FinancialData"), Soap.Parameter(operation, "rootMerchantId"),
                            int.Parse(Soap.Parameter(operation, "sequenceNr")), int.Parse(Soap.Parameter(operation, "maxDataBlocNumber")));
                        // Each bloc is a document of its own, starting with the 38 character declaration.
                        result = string.Concat(selected.Elements().Select(message =>
                            "<a:string>" + Soap.Escape("<?xml version=\"1.0\" encoding=\"UTF-8\"?>" + message.ToString(SaveOptions.DisableFormatting)) + "</a:string>"));
                        break;
                    default:
                        return Soap.Fault("Unknown operation " + name);
                }
            }
            catch (InvalidOperationException ex)
            {
                return Soap.Fault(ex.Message);
            }

            return Soap.Envelope("<" + name + "Response xmlns=\"http://tempuri.org/\"><" + name + "Result"
                + (name == "GetFinancialData" ? " xmlns:a=\"http://schemas.microsoft.com/2003/10/Serialization/Arrays\"" : "")
                + ">" + result + "</" + name + "Result></" + name + "Response>");
        }

        private string Login(string userId, string password)
        {
            string uniqueId = sessions.Login(data, userId, password);
            return uniqueId == null
                ? "<adn:Login xmlns:adn=\"http://www.aduno.ch\"><adn:Error>Invalid user or password</adn:Error></adn:Login>"
                : "<adn:Login xmlns:adn=\"http://www.aduno.ch\"><adn:UniqueID>" + uniqueId + "</adn:UniqueID></adn:Login>";
        }
    }
}
