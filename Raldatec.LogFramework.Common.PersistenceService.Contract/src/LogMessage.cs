/*
 * Defines the log record that the persistence service contract carries, serialized under the ALF
 * V1 namespace. ToString renders it as a text block with a starred banner, one labelled line per
 * field and one line per correlation. Validate first gathers every missing required field into one
 * exception, and then checks length limits, throwing on the first limit exceeded. The
 * missing-fields message includes the ToString dump of the whole record. The two private
 * AppendLine overloads share the 20-character label column so all lines align.
 */
using System;
using System.Collections.Generic;
using System.Runtime.Serialization;
using Raldatec.LogFramework.Common.Types;
using System.Text;

namespace Raldatec.LogFramework.Common.PersistenceService.Contract
{
    [DataContract(Name = "LogMessage", Namespace = "http://schemas.raldatec.com/ALF/V1")]
    public class LogMessage
    {
        [DataMember(Name = "Data")]
        public string Data { get; set; }

        [DataMember(Name = "EventId")]
        public string EventId { get; set; }

        [DataMember(Name = "Id")]
        public Guid Id { get; set; }

        [DataMember(Name = "Severity")]
        public LogSeverity Severity { get; set; }

        [DataMember(Name = "SourceEventDate")]
        public DateTime SourceEventDate { get; set; }

        [DataMember(Name = "SourceHostName")]
        public string SourceHostName { get; set; }

        [DataMember(Name = "SourceIp")]
        public string SourceIp { get; set; }

        [DataMember(Name = "SourceUsername")]
        public string SourceUsername { get; set; }

        [DataMember(Name = "SourceProcessName")]
        public string SourceProcessName { get; set; }

        [DataMember(Name = "ApplicationUser")]
        public string ApplicationUser { get; set; }

        [DataMember(Name = "SourceProcessId")]
        public int? SourceProcessId { get; set; }

        [DataMember(Name = "Correlations")]
        public List<Correlation> Correlations { get; set; }

        public override string ToString()
        {
            // Zero-based index printed in front of each correlation line.
            int correlationCounter = 0;
            string header = string.Empty;
            StringBuilder stringBuilder = new StringBuilder();

            // Severity is left-aligned in 12 characters between two runs of 30 stars, giving a
            // 74-character banner that matches the closing line, unless the severity name is
            // longer than 12 characters.
            stringBuilder.AppendFormat("****************************** {0, -12} ******************************", Severity); stringBuilder.AppendLine();
            AppendLine(stringBuilder, "Id",               Id);
            AppendLine(stringBuilder, "EventId",          EventId);
            AppendLine(stringBuilder, "SourceEventDate",  SourceEventDate);
            AppendLine(stringBuilder, "Severity",         Severity);
            // Host and IP share one line joined by a space; a null part interpolates as empty, so
            // the line is still written.
            AppendLine(stringBuilder, "Machine",          $"{SourceHostName} {SourceIp}");
            AppendLine(stringBuilder, "Process",          $"{SourceProcessName} {SourceProcessId}");
            AppendLine(stringBuilder, "Data", Data);

            // A null list writes no correlation lines at all, while an empty list writes none
            // either.
            if (Correlations != null)
            {
                // Only the first correlation line carries the count label; later lines get an
                // empty label, so with two correlations the output is "Correlation (2)" over ( 0),
                // then a blank label over ( 1).
                header = $"Correlation ({Correlations.Count})";
                foreach (Correlation correlation in Correlations)
                {
                    AppendLine(stringBuilder, header, correlationCounter, correlation.Type, correlation.Key);
                    header = string.Empty;
                    correlationCounter++;
                }
            }

            // Closing rule of 74 stars, the same width as the banner.
            stringBuilder.Append('*', 74); stringBuilder.AppendLine();

            return stringBuilder.ToString();
        }

        public void Validate()
        {
            // Required-field failures are collected rather than thrown at once, so a single
            // exception names every missing field.
            bool valid = true;
            string invalidProperties = string.Empty;

            if (string.IsNullOrEmpty(Data))
            {
                valid = false;
                // Plain assignment is enough here because this is the first check and the list is
                // still empty.
                invalidProperties = "Data, ";
            }

            if (string.IsNullOrEmpty(EventId))
            {
                valid = false;
                invalidProperties += "EventId, ";
            }

            if (Correlations != null)
            {
                foreach (Correlation correlation in Correlations)
                {
                    if (string.IsNullOrEmpty(correlation.Type))
                    {
                        valid = false;
                        // The correlation is identified by its Key, since its Type is the part
                        // that is empty.
                        invalidProperties += $"CorrelationType for Correlation {correlation.Key}, ";
                    }
                }
            }

          
            if (!valid)
            {
                // The full ToString dump is appended so the caller sees the whole record that
                // failed.
                invalidProperties = $"LogMessage has missing fields: {invalidProperties}\n{ToString()}";
                throw new ApplicationException(invalidProperties);
            }

            // Reaching here means Data and EventId are non-empty, so their Length can be read
            // without a null check; each limit below throws on its own, so only the first exceeded
            // limit is reported.
            if (EventId.Length > 250)
            {
                throw new ApplicationException($"Field EventId is too long. Max. length is {250}");
            }

            if (Data.Length > 280000)
            {
                throw new ApplicationException($"Field Data is too long. Max. length is {280000}");
            }

            // Optional fields are checked only when set; null or empty values pass.
            if (!string.IsNullOrEmpty(SourceHostName) && SourceHostName.Length > 100)
            {
                throw new ApplicationException($"Field SourceHostName is too long ({SourceHostName.Length}). Max. length is {100}");
            }

            if (!string.IsNullOrEmpty(SourceIp) && SourceIp.Length > 40)
            {
                throw new ApplicationException($"Field SourceIp is too long ({SourceIp.Length}).. Max. length is {40}");
            }

            if (!string.IsNullOrEmpty(SourceUsername) && SourceUsername.Length > 100)
            {
                throw new ApplicationException($"Field SourceUsername is too long ({SourceUsername.Length}).. Max. length is {100}");
            }

            if (!string.IsNullOrEmpty(SourceProcessName) && SourceProcessName.Length > 200)
            {
                throw new ApplicationException($"Field SourceProcessName is too long ({SourceProcessName.Length}).. Max. length is {200}");
            }

            if (Correlations != null)
            {
                foreach (Correlation correlation in Correlations)
                {
                    if (!string.IsNullOrEmpty(correlation.Key) && correlation.Key.Length > 200)
                    {
                        throw new ApplicationException($"Field CorrelationKey in Correlation {correlation.Key} is too long ({correlation.Key.Length}).. Max. length is {200}");
                    }

                    // Type is known to be non-empty here, because an empty Type made the message
                    // invalid and threw above.
                    if (correlation.Type.Length > 200)
                    {
                        throw new ApplicationException($"Field CorrelationType in Correlation {correlation.Type} is too long ({correlation.Type.Length}).. Max. length is {200}");
                    }
                }
            }
        }

        /// <summary>
        /// Formats one correlation as its index right-aligned in two characters, the type
        /// left-aligned in 20, then the key, for example "( 0) Order                : 42".
        /// </summary>
        private static void AppendLine(StringBuilder stringBuilder, string label, int index, object type, object key)
        {
            string value = $"({index, 2}) {type, -20} : {key}";
            AppendLine(stringBuilder, label, value);
        }

        /// <summary>
        /// Label is left-aligned in a 20-character column followed by " : ", so all values start at
        /// the same column.
        /// </summary>
        private static void AppendLine(StringBuilder stringBuilder, string label, object value)
        {
            stringBuilder.AppendFormat("{0, -20} : {1}", label, value);
            stringBuilder.AppendLine();
        }
    }
}
