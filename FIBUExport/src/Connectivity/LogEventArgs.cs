/*
 * Event argument that carries one line of text, such as process output or a status message, to log
 * listeners.
 */
using System;

namespace FIBUExport.Connectivity
{
    public class LogEventArgs : EventArgs
    {
        private string data;

        public LogEventArgs(string data)
        {
            this.data = data;
        }

        public string Data
        {
            get
            {
                return data;
            }
        }
    }
}
