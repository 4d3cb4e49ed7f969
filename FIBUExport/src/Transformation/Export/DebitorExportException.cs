/*
 * Exception subtype whose only constructor passes the message to Exception.
 */
using System;

namespace FIBUExport.Transformation.Export
{
    public class DebitorExportException : Exception
    {
        public DebitorExportException(string message) : base(message)
        {

        }
    }
}
