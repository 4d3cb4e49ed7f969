/*
 * Writes each log message to the debug output in one of three layouts chosen by the OutputFormat
 * attribute, which Format reads and writes as the enum's name; WriteLogMessage reads Format again
 * for every message, so a change takes effect on the next one.
 */
using Raldatec.LogFramework.Common.Types;
using System;
using System.Collections.Generic;
using System.Diagnostics;

namespace Raldatec.LogFramework.Client.MessageListener.Listeners
{
    public class ALFDebugMessageListener : ALFMessageListenerBase
    {
        public enum OutputFormat
        {
            Default = 0,
            DataOnly = 1,
            SingleLine = 2,
        }

        protected override string[] GetSupportedAttributes()
        {
            // Extends the base list so OutputFormat is accepted alongside whatever attributes the
            // base supports.
            return new List<string>(base.GetSupportedAttributes()) { "OutputFormat" }.ToArray();
        }

        public OutputFormat Format
        {
            get
            {
                var outputFormat = OutputFormat.Default;
                var outputFormatString = Attributes["OutputFormat"];

                if (!string.IsNullOrEmpty(outputFormatString))
                {
                    // Enum.Parse here is case-sensitive and takes names or numbers, so
                    // "SingleLine" and "2" both give SingleLine, while any other text throws
                    // ArgumentException from this getter.
                    outputFormat = (OutputFormat)Enum.Parse(typeof(OutputFormat), outputFormatString);
                }

                return outputFormat;
            }
            set => Attributes["OutputFormat"] = value.ToString();
        }

        protected override void WriteLogMessage(LogMessage logMessage)
        {
            switch (Format)
            {
                case OutputFormat.DataOnly:
                    {
                        Debug.WriteLine(logMessage.GetDataAsText());
                        break;
                    }
                case OutputFormat.SingleLine:
                    {
                        Debug.WriteLine(logMessage.GetAsSingleLine());
                        break;
                    }
                // Default, and numeric values outside the enum such as "7", fall through to the
                // full ToString form.
                default:
                    {
                        Debug.WriteLine(logMessage.ToString());
                        break;
                    }
            }
        }
    }
}
