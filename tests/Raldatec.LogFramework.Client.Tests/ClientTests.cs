/*
 * Tests for two client pieces: the correlation stack, and the handler that throttles repeated
 * error logging. Correlations are checked for nesting, unwinding on dispose and flow across an
 * awaited task. The handler tests share one log list, lock object and last-exception slot, passed
 * by ref on each call.
 */
using Raldatec.LogFramework.Client;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using Xunit;

namespace Raldatec.LogFramework.Client.Tests
{
    public class CorrelationTests
    {
        /// <summary>
        /// Renders the stack as "Type=Key" pairs, innermost first, comma-joined; an empty stack
        /// yields "".
        /// </summary>
        private static string Current() => string.Join(",", AlfCorrelationManager.CurrentStack.Select(c => c.CorrelationType + "=" + c.CorrelationKey));

        [Fact]
        public void NestedCorrelationsStackAndUnwindOnDispose()
        {
            using (new Correlation("Order", 7))
            {
                using (new Correlation("Step", "Pay"))
                {
                    Assert.Equal("Step=Pay,Order=7", Current());
                }
                Assert.Equal("Order=7", Current());
            }
            Assert.Equal("", Current());
        }

        [Fact]
        public async Task CorrelationOpenedInAnAwaitedFlowDoesNotReachTheCaller()
        {
            using (new Correlation("Order", 7))
            {
                await Task.Run(() =>
                {
                    // Never disposed on purpose: the task sees the outer Order and adds Inner, yet
                    // after the await the caller must still see only Order=7.
                    new Correlation("Inner", "1");
                    Assert.Equal("Inner=1,Order=7", Current());
                });
                Assert.Equal("Order=7", Current());
            }
        }
    }

    public class ClientExceptionHandlerTests
    {
        private readonly List<string> log = new List<string>();
        private readonly object sync = new object();
        private ClientExceptionHandler.LastExceptionItem last;

        /// <summary>
        /// Every failure goes through the same last slot and sync object, and log.Add collects
        /// whatever the handler chooses to write.
        /// </summary>
        private void Fail(Exception ex) => ClientExceptionHandler.HandleException(ex, ref last, sync, "Send", log.Add);

        [Fact]
        public void RepeatedFailureIsLoggedOnceAndRecoveryOnce()
        {
            // Two failures of the same type give one log line, and two clears give one recovery
            // line, so the log ends with two entries.
            Fail(new TimeoutException());
            Fail(new TimeoutException());
            ClientExceptionHandler.ClearException(ref last, sync, "Send", log.Add);
            ClientExceptionHandler.ClearException(ref last, sync, "Send", log.Add);

            Assert.Equal(2, log.Count);
            Assert.Contains("TimeoutException", log[0]);
            Assert.StartsWith("Send: ALF Client processing picked up again", log[1]);
            // Recovery resets the shared slot to null.
            Assert.Null(last);
        }

        [Fact]
        public void FailureOfAnotherTypeIsLoggedAtOnce()
        {
            Fail(new TimeoutException());
            // A different exception type is logged at once and replaces the stored exception.
            Fail(new InvalidOperationException());

            Assert.Equal(2, log.Count);
            Assert.IsType<InvalidOperationException>(last.Exception);
        }

        [Fact]
        public void SameFailureIsLoggedAgainAfterFiveMinutes()
        {
            Fail(new TimeoutException());
            // Backdating the last write to six minutes ago puts it past the five-minute repeat
            // window.
            last.LastLogWrite = DateTime.UtcNow.AddMinutes(-6);
            Fail(new TimeoutException());

            Assert.Equal(2, log.Count);
            // The repeated log refreshed LastLogWrite to about now.
            Assert.True(DateTime.UtcNow - last.LastLogWrite < TimeSpan.FromMinutes(1));
        }
    }
}
