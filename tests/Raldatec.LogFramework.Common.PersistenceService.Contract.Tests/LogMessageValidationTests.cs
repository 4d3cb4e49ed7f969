/*
 * Checks LogMessage.Validate: a complete message passes, missing fields are gathered into one
 * ApplicationException, and an overlong field is refused by name.
 */
using Raldatec.LogFramework.Common.PersistenceService.Contract;
using System;
using System.Collections.Generic;
using Xunit;

namespace Raldatec.LogFramework.Common.PersistenceService.Contract.Tests
{
    public class LogMessageValidationTests
    {
        /// <summary>
        /// The baseline message passes; each test breaks only what it checks.
        /// </summary>
        private static LogMessage Valid() => new LogMessage
        {
            Data = "<Data/>",
            EventId = "Tests",
            Correlations = new List<Correlation> { new Correlation { Type = "OrderId", Key = "1" } }
        };

        [Fact]
        public void CompleteMessagePasses()
        {
            Valid().Validate();
        }

        [Fact]
        public void MissingFieldsAreReportedTogether()
        {
            var message = Valid();
            message.Data = "";
            message.EventId = null;
            // A correlation with a Key but no Type is reported by its key.
            message.Correlations.Add(new Correlation { Key = "K9" });

            var ex = Assert.Throws<ApplicationException>(() => message.Validate());

            // Fields are reported in order Data, EventId, then each correlation; StartsWith is
            // used because the list carries a trailing separator and may continue.
            Assert.StartsWith("LogMessage has missing fields: Data, EventId, CorrelationType for Correlation K9, ", ex.Message);
        }

        [Theory]
        [InlineData("EventId", 251)]
        [InlineData("SourceIp", 41)]
        [InlineData("CorrelationKey", 201)]
        public void OverlongFieldIsRefused(string field, int length)
        {
            // Only the named field gets the given length; the error must begin with "Field " plus
            // that name.
            var message = Valid();
            string text = new string('x', length);
            if (field == "EventId") message.EventId = text;
            if (field == "SourceIp") message.SourceIp = text;
            if (field == "CorrelationKey") message.Correlations[0].Key = text;

            var ex = Assert.Throws<ApplicationException>(() => message.Validate());

            Assert.StartsWith($"Field {field}", ex.Message);
        }
    }
}
