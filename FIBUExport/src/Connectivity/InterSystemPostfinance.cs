/*
 * Downloads account statement XML from the external system into a time-stamped file, and registers
 * that file in the returned EDocuments only when the download succeeds.
 */
using System;
using System.IO;

namespace FIBUExport.Connectivity
{
    public class InterSystemPostfinance : InterSystem
    {
        public override Result ReceiveEDocuments(string targetPath, out EDocuments eDocuments, bool getDelta = true)
        {
            eDocuments = new EDocuments(EDocType.XML, targetPath);
            string fileName = "E-Documents_" + DateTime.Now.ToString("yyyyMMddHHmmss") + ".xml";
            string receiveFileName = Path.Combine(targetPath, fileName);

            // These base-class calls run in this order: start the process, receive into
            // receiveFileName, then read the outcome.
            startProcess();
            receiveFile(Sessiontyp.AbholenKontoauszugXML, receiveFileName, string.Empty, targetPath);

            Result result = getResult();

            if (result == Result.SUCCESS) { eDocuments.AddReceivedFile(fileName); }

            return result;
        }

    }
}
