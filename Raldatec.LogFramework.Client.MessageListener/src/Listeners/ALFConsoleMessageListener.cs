/*
 * Writes each log message to standard output in a colour chosen by its severity, as the full text,
 * the data only or a single line depending on the OutputFormat attribute. The base class calls
 * WriteLogMessage after its severity filter, and the Format property reads the attribute back from
 * the listener's attribute collection on every call.
 */
using Raldatec.LogFramework.Common.Types;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Raldatec.LogFramework.Client.MessageListener.Listeners
{
    /// <summary>
    /// MessageListener for writing log messages to the console output.
    /// </summary>
    public class ALFConsoleMessageListener : ALFMessageListenerBase
    {
        #region Public Enums
        public enum OutputFormat
        {
            Default,
            DataOnly,
            SingleLine
        };
        #endregion

        #region Trace Listener override

        /// <summary>
        /// Adds OutputFormat to the base attribute names so the attribute can be set on the
        /// listener, for instance from configuration.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            var l = new List<string>(base.GetSupportedAttributes());
            l.AddRange(new string[] { nameof(OutputFormat) });
            return l.ToArray();
        }

        #endregion

        #region Public Properties
        public OutputFormat Format
        {
            get
            {
                // Parsed on each read; an empty or missing attribute gives Default, and a name
                // that is not an OutputFormat member makes Enum.Parse throw.
                OutputFormat returnValue = OutputFormat.Default;
                string value = this.Attributes[nameof(OutputFormat)];
                if (!string.IsNullOrEmpty(value))
                {
                    returnValue = (OutputFormat)Enum.Parse(typeof(OutputFormat), value);
                }

                return returnValue;
            }
            set { this.Attributes[nameof(OutputFormat)] = value.ToString(); }
        }
        #endregion

        protected override void WriteLogMessage(LogMessage logMessage)
        {
            // Holding the lock across the colour change, the write and the restore keeps writers
            // that lock the same object from printing in each other's colour.
            lock (typeof(Console))
            {
                var colorBackup = Console.ForegroundColor;

                switch (logMessage.Severity)
                {
                    case LogSeverity.Debug:
                        Console.ForegroundColor = ConsoleColor.Gray;
                        break;
                    case LogSeverity.Information:
                        Console.ForegroundColor = ConsoleColor.White;
                        break;
                    case LogSeverity.Warning:
                        Console.ForegroundColor = ConsoleColor.Yellow;
                        break;
                    case LogSeverity.Error:
                        Console.ForegroundColor = ConsoleColor.Red;
                        break;
                    case LogSeverity.Critical:
                        Console.ForegroundColor = ConsoleColor.DarkRed;
                        break;
                    // Severities outside the five listed ones print in blue.
                    default:
                        Console.ForegroundColor = ConsoleColor.Blue;
                        break;
                }

                string message;
                switch (Format)
                {
                    case OutputFormat.DataOnly:
                        message = logMessage.GetDataAsText();
                        break;
                    case OutputFormat.SingleLine:
                        message = logMessage.GetAsSingleLine();
                        break;
                    default:
                        message = logMessage.ToString();
                        break;
                }

                Console.WriteLine(message);
                // Restores the colour saved before the switch so later console output is
                // unaffected.
                Console.ForegroundColor = colorBackup;
            }
        }
    }
}
