/*
 * Sends log messages to a WCF persistence service, either directly on the caller's thread or
 * through an in-memory queue drained by a background thread. On the first write, Initialize picks
 * the generated client named by ProxyType, reads its binding scheme and decides whether to queue:
 * http, https and net.tcp queue unless ThrowOnError is set, other schemes transmit directly.
 * Messages are converted to the contract LogMessage by GetWCFLogMessage, and each transmission
 * opens and closes a new client. The queue, its lock, the wake-up event and the last-exception
 * record are static, so every instance of this listener shares them.
 */
using Raldatec.LogFramework.Common;
using Raldatec.LogFramework.Common.PersistenceService.Contract;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.ServiceModel.Description;
using System.Threading;

namespace Raldatec.LogFramework.Client.MessageListener.Listeners
{
    public class ALFMessageListener : ALFMessageListenerBase
    {
        #region Constructors

        public ALFMessageListener()
        {
            // Empty. Needed for using the Trace Listener from config.
        }

        #endregion

        #region private class MemoryQueue

        /// <summary>
        /// Non-generic queue of contract LogMessage objects plus a flag that, once the queue has
        /// filled, makes EnqueueLogMessage drop messages until the queue has drained to half its
        /// maximum. Changes to both happen under pendingLogMessagesLock.
        /// </summary>
        private class MemoryQueue
        {
            public MemoryQueue()
            {
                this.Queue = new Queue();
            }

            public bool MustWaitForFlush { get; set; }
            public Queue Queue { get; set; }
        }

        #endregion

        #region Privates variables

        private static readonly MemoryQueue pendingLogMessages = new MemoryQueue();
        private static readonly object pendingLogMessagesLock = new object();
        /// <summary>
        /// Signalled after each accepted message so a sender thread waiting on an empty queue wakes
        /// up; as an AutoResetEvent it releases one waiter per Set.
        /// </summary>
        private static readonly AutoResetEvent processingPending = new AutoResetEvent(false);
        private static readonly object lastExceptionLock = new object();
        /// <summary>
        /// Set by Initialize: true when messages go through the shared queue, false when Transmit
        /// is called directly.
        /// </summary>
        private bool mustEnqueue = false;
        private bool isInitialized = false;
        /// <summary>
        /// Passed by reference, with lastExceptionLock, to ClientExceptionHandler from every sender
        /// loop, which report through LogError and LogSuccess.
        /// </summary>
        private static ClientExceptionHandler.LastExceptionItem lastException;
        #endregion

        #region Public Properties

        public int MaximumMemoryQueueSize
        {
            get
            {
                // Missing or non-numeric values give 1000 messages.
                int returnValue = 1000;
                string value = this.Attributes[nameof(MaximumMemoryQueueSize)];
                if (!string.IsNullOrEmpty(value))
                {
                    int tmp;
                    if (int.TryParse(value, out tmp))
                    {
                        returnValue = tmp;
                    }
                }

                return returnValue;
            }
            set { this.Attributes[nameof(MaximumMemoryQueueSize)] = value.ToString(); }
        }

        public virtual string ProxyType
        {
            get
            {
                // Defaults to the name of the IPersistenceServiceProxy interface; Initialize and
                // Transmit compare this string with the two contract interface names, so other
                // values are rejected there.
                return this.Attributes[nameof(ProxyType)] ?? typeof(IPersistenceServiceProxy).Name;
            }
            set
            {
                this.Attributes[nameof(ProxyType)] = value;
            }
        }

        public virtual bool UseClientCredentials
        {
            get
            {
                // A value that is not true or false leaves the result false.
                bool returnValue = false;
                string value = this.Attributes[nameof(UseClientCredentials)];
                if (!string.IsNullOrEmpty(value))
                {
                    bool.TryParse(value, out returnValue);
                }
                return returnValue;
            }
            set
            {
                this.Attributes[nameof(UseClientCredentials)] = value.ToString();
            }
        }

        /// <summary>
        /// Username and Password are copied into the WCF client's user name credentials only when
        /// UseClientCredentials is true.
        /// </summary>
        public virtual string Username
        {
            get
            {
                return this.Attributes[nameof(Username)];
            }
            set
            {
                this.Attributes[nameof(Username)] = value;
            }
        }

        public virtual string Password
        {
            get
            {
                return this.Attributes[nameof(Password)];
            }
            set
            {
                this.Attributes[nameof(Password)] = value;
            }
        }

        #endregion

        #region Trace Listener override

        /// <summary>
        /// Adds the queue size, proxy and credential settings to the attributes accepted by the
        /// base class.
        /// </summary>
        protected override string[] GetSupportedAttributes()
        {
            var l = new List<string>(base.GetSupportedAttributes());
            l.AddRange(new string[] { nameof(MaximumMemoryQueueSize), nameof(ProxyType), nameof(UseClientCredentials), nameof(Username), nameof(Password) });
            return l.ToArray();
        }

        /// <summary>
        /// Runs lazily from the first write. The clients here are created only to read their
        /// binding scheme and are disposed at once. isInitialized is set last, so an unsupported
        /// ProxyType throws on this write and Initialize runs again on the next one.
        /// </summary>
        private void Initialize()
        {
            string proxyScheme = null;

            if (ProxyType == typeof(IPersistenceService).Name)
            {

                using (var wcfClient = new Listeners.ALFPersistenceService.PersistenceServiceClient())
                {
                    proxyScheme = wcfClient.Endpoint.Binding.Scheme;
                }
            }
            else if (ProxyType == typeof(IPersistenceServiceProxy).Name)
            {
                using (var wcfClient = new Listeners.ALFPersistenceService.PersistenceServiceProxyClient())
                {
                    proxyScheme = wcfClient.Endpoint.Binding.Scheme;
                }
            }
            else
            {
                throw new NotSupportedException("The configured value for Property 'ProxyType' is not supported.");
            }

            // Example: a binding with scheme net.msmq gives false, so messages are sent straight
            // away on the caller's thread.
            this.mustEnqueue = proxyScheme.IsAnyOf("http", "https", "net.tcp");

            // When errors must be thrown, messages are transmitted directly instead of being queued and re-transmitted.
            // This means that messages will be lost while the log service is offline or restarting.
            if (ThrowOnError)
            {
                this.mustEnqueue = false;
            }

            // Each instance that initialises in queued mode starts its own background thread, all
            // of them draining the same static queue; as background threads they do not keep the
            // process alive.
            if (this.mustEnqueue == true)
            {
                // This thread runs in the background and takes log messages from the memory queue and sends them to the logserver.
                Thread transmitQueuedLogMessages = new Thread(TransmitQueuedLogMessages);
                transmitQueuedLogMessages.IsBackground = true;
                transmitQueuedLogMessages.Start();
            }
            this.isInitialized = true;
        }

        /// <summary>
        /// Bounded queue with hysteresis. With maxSize 1000: while fewer than 1000 messages wait,
        /// each is enqueued and the sender is signalled. At 1000 the next message is dropped,
        /// MustWaitForFlush is set and an error notice is enqueued, so the queue may then hold
        /// 1001. While the flag is set, messages are dropped until the sender has drained the queue
        /// to 500 or fewer; then the flag clears and a resume notice and the current message are
        /// enqueued.
        /// </summary>
        private void EnqueueLogMessage(Raldatec.LogFramework.Common.PersistenceService.Contract.LogMessage logMessage)
        {
            int maxSize = this.MaximumMemoryQueueSize;
            lock (pendingLogMessagesLock)
            {
                if (pendingLogMessages.Queue.Count < maxSize)
                {
                    // Check if we can start to queue new messages again
                    if (pendingLogMessages.MustWaitForFlush && pendingLogMessages.Queue.Count <= maxSize / 2)
                    {
                        pendingLogMessages.MustWaitForFlush = false;
                        string flushCompletedText = $"***** ALF Message Listener: picking up messages again. Memory queue has been partially flushed and now has room for '{maxSize - pendingLogMessages.Queue.Count}' new messages. Max size is '{maxSize}'. *****";
                        // The resume notice is reported to the internal log store and also queued
                        // as an ordinary message, so the log server sees it too.
                        LogSuccess(flushCompletedText);
                        LogMessage lm = new LogMessage(EventLogHelper.EVENT_SOURCE, flushCompletedText);

                        pendingLogMessages.Queue.Enqueue(this.GetWCFLogMessage(lm));
                    }

                    if (!pendingLogMessages.MustWaitForFlush)
                    {
                        pendingLogMessages.Queue.Enqueue(logMessage);
                        processingPending.Set();
                    }
                }
                else
                {
                    if (!pendingLogMessages.MustWaitForFlush)
                    {
                        // Start to discard messages
                        pendingLogMessages.MustWaitForFlush = true;
                        string flushingText = string.Format("***** ALF Message Listener: discarding messages, memory queue maximum size of '{0}' messages reached. The queue will be flushed down to '{1}' messages before accepting new messages *****", maxSize, maxSize / 2);
                        LogError(flushingText);
                        LogMessage lm = new LogMessage(EventLogHelper.EVENT_SOURCE, flushingText, Common.Types.LogSeverity.Error);
                        // The notice is enqueued without signalling processingPending; the
                        // caller's message itself is discarded.
                        pendingLogMessages.Queue.Enqueue(this.GetWCFLogMessage(lm));
                    }
                }
            }
        }

        /// <summary>
        /// Maps the framework LogMessage onto the WCF contract type: correlations are copied by key
        /// and type only, the data becomes XML via CreateDataXML and a null SourceIp stays null.
        /// </summary>
        private Common.PersistenceService.Contract.LogMessage GetWCFLogMessage(LogMessage logMessage)
        {
            var wcfLogMessage = new Raldatec.LogFramework.Common.PersistenceService.Contract.LogMessage();
            // Put correlation objects into wcfLogMessage
            wcfLogMessage.Correlations = new List<Common.PersistenceService.Contract.Correlation>();
            foreach (var correlationObject in logMessage.CorrelationList)
            {
                var correlation = new Raldatec.LogFramework.Common.PersistenceService.Contract.Correlation();
                correlation.Key = correlationObject.CorrelationKey;
                correlation.Type = correlationObject.CorrelationType;

                wcfLogMessage.Correlations.Add(correlation);
            }

            wcfLogMessage.Data = logMessage.CreateDataXML();
            wcfLogMessage.EventId = logMessage.EventId;
            wcfLogMessage.Id = logMessage.Id;
            wcfLogMessage.SourceEventDate = logMessage.SourceEventDate;
            wcfLogMessage.SourceIp = logMessage.SourceIp?.ToString();
            wcfLogMessage.SourceHostName = logMessage.SourceHostName;
            wcfLogMessage.SourceProcessId = logMessage.SourceProcessId;
            wcfLogMessage.SourceProcessName = logMessage.SourceProcessName;
            wcfLogMessage.Severity = logMessage.Severity;
            wcfLogMessage.SourceUsername = logMessage.SourceUsername;
            return wcfLogMessage;
        }

        /// <summary>
        /// Entry point for framework LogMessage objects found by the base class's reflection
        /// lookup; converts the message and then queues or sends it.
        /// </summary>
        protected override void WriteLogMessage(LogMessage logMessage)
        {
            if (!this.isInitialized)
            {
                this.Initialize();
            }

            var wcfLogMessage = this.GetWCFLogMessage(logMessage);
            InternalWriteLogMessage(wcfLogMessage);
        }

        /// <summary>
        /// Overload for messages already in contract form; the base class finds it by reflection
        /// because GetLogMethod looks for a non-public WriteLogMessage taking the object's exact
        /// runtime type, and NeedsLogging below lets these messages through the severity filter.
        /// </summary>
        private void WriteLogMessage(Common.PersistenceService.Contract.LogMessage wcfLogMessage)
        {
            if (!this.isInitialized)
            {
                this.Initialize();
            }
            InternalWriteLogMessage(wcfLogMessage);
        }

        private void InternalWriteLogMessage(Common.PersistenceService.Contract.LogMessage wcfLogMessage)
        {
            if (this.mustEnqueue)
            {
                EnqueueLogMessage(wcfLogMessage);
            }
            else
            {
                this.Transmit(wcfLogMessage);
            }
        }

        /// <summary>
        /// Sender loop run by the background thread from Initialize. It sleeps on processingPending
        /// while the queue is empty, removes one message under the lock and transmits it outside
        /// the lock, so producers are not blocked by the network call. A transmit failure is passed
        /// to ClientExceptionHandler and the loop continues; only a ThreadAbortException ends it.
        /// </summary>
        private void TransmitQueuedLogMessages()
        {
            while (true)
            {
                try
                {
                    // The count is checked before waiting and again under the lock, since the
                    // queue may change in between and a wake-up does not guarantee a message for
                    // this thread.
                    if (pendingLogMessages.Queue.Count <= 0)
                    {
                        processingPending.WaitOne();
                    }
                    Common.PersistenceService.Contract.LogMessage logMessage = null;
                    lock (pendingLogMessagesLock)
                    {
                        if (pendingLogMessages.Queue.Count > 0)
                        {
                            logMessage = pendingLogMessages.Queue.Dequeue() as Common.PersistenceService.Contract.LogMessage;
                        }
                    }
                    if (logMessage != null)
                    {
                        Transmit(logMessage);
                    }

                    ClientExceptionHandler.ClearException(ref lastException, lastExceptionLock, "ALFMessageListener.TransmitQueuedLogMessages", LogSuccess);
                }
                catch (ThreadAbortException)
                {
                    break;
                }
                catch (Exception ex)
                {
                    ClientExceptionHandler.HandleException(ex, ref lastException, lastExceptionLock, "ALFMessageListener.TransmitQueuedLogMessages", LogError);
                }
            }
        }

        /// <summary>
        /// Chooses the client by ProxyType in the same way as Initialize; each call creates, uses
        /// and closes its own client.
        /// </summary>
        private void Transmit(Raldatec.LogFramework.Common.PersistenceService.Contract.LogMessage logMessage)
        {
            if (ProxyType == typeof(IPersistenceService).Name)
            {
                TransmitToPersistenceService(logMessage);
            }
            else if (ProxyType == typeof(IPersistenceServiceProxy).Name)
            {
                TransmitToPersistenceServiceProxy(logMessage);
            }
            else
            {
                throw new ApplicationException("The configured value for Property 'ProxyType' is not supported.");
            }
        }

        private void TransmitToPersistenceService(Common.PersistenceService.Contract.LogMessage logMessage)
        {
            Listeners.ALFPersistenceService.PersistenceServiceClient wcfClient = null;
            try
            {
                wcfClient = new Listeners.ALFPersistenceService.PersistenceServiceClient();
                if (wcfClient.Endpoint.Address.Uri.Scheme == "net.msmq")
                {
                    try
                    {
                        string originalAddress = wcfClient.Endpoint.Address.Uri.OriginalString;

                        // Get Hostname
                        string tmpAddress = originalAddress.Replace("net.msmq://", "");
                        // An address with no slash after the host makes IndexOf return -1 and
                        // Substring throw, which surfaces as the ApplicationException below.
                        tmpAddress = tmpAddress.Substring(0, tmpAddress.IndexOf('/'));
                        IPHostEntry hostEntry = Dns.GetHostEntry(tmpAddress);

                        // Get Queue
                        tmpAddress = originalAddress.Replace("net.msmq://", "");
                        tmpAddress = tmpAddress.Substring(tmpAddress.IndexOf('/'));

                        // Build new address string
                        var endpoint = new System.ServiceModel.EndpointAddress(string.Format("net.msmq://{0}{1}", hostEntry.HostName, tmpAddress));

                        wcfClient.Endpoint.Address = endpoint;
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException($"An exception occured during trying to resolve the DNS host name. This is done by ALF because the netMsmqBinding cannot resolve DNS names for queue addresses. Exception: {ex}", ex);
                    }
                }

                if (this.UseClientCredentials)
                {
                    wcfClient.ClientCredentials.UserName.UserName = Username;
                    wcfClient.ClientCredentials.UserName.Password = Password;
                }
                // WriteMessage and Close form the success path; any exception, including one from
                // the DNS step, aborts the client and is rethrown to the caller, either the sender
                // loop or the base Write.
                wcfClient.WriteMessage(logMessage);
                wcfClient.Close();
            }
            catch (Exception)
            {
                if (wcfClient != null)
                {
                    wcfClient.Abort();
                    wcfClient.Close();
                }
                throw;
            }
            finally
            {
                wcfClient = null;
            }
        }

        private void TransmitToPersistenceServiceProxy(Common.PersistenceService.Contract.LogMessage logMessage)
        {
            Listeners.ALFPersistenceService.PersistenceServiceProxyClient wcfClient = null;
            try
            {
                wcfClient = new Listeners.ALFPersistenceService.PersistenceServiceProxyClient();
                // Same MSMQ host rewrite, credential handling and cleanup as
                // TransmitToPersistenceService, applied to the proxy client.
                if (wcfClient.Endpoint.Address.Uri.Scheme == "net.msmq")
                {
                    try
                    {
                        string originalAddress = wcfClient.Endpoint.Address.Uri.OriginalString;

                        // Get Hostname
                        string tmpAddress = originalAddress.Replace("net.msmq://", "");
                        tmpAddress = tmpAddress.Substring(0, tmpAddress.IndexOf('/'));
                        IPHostEntry hostEntry = Dns.GetHostEntry(tmpAddress);

                        // Get Queue
                        tmpAddress = originalAddress.Replace("net.msmq://", "");
                        tmpAddress = tmpAddress.Substring(tmpAddress.IndexOf('/'));

                        // Build new address string
                        var endpoint = new System.ServiceModel.EndpointAddress(string.Format("net.msmq://{0}{1}", hostEntry.HostName, tmpAddress));

                        wcfClient.Endpoint.Address = endpoint;
                    }
                    catch (Exception ex)
                    {
                        throw new ApplicationException($"An exception occured during trying to resolve the DNS host name. This is done by ALF because the netMsmqBinding cannot resolve DNS names for queue addresses. Exception: {ex}", ex);
                    }
                }

                if (this.UseClientCredentials)
                {
                    wcfClient.ClientCredentials.UserName.UserName = Username;
                    wcfClient.ClientCredentials.UserName.Password = Password;
                }
                wcfClient.WriteMessage(logMessage);
                wcfClient.Close();
            }
            catch (Exception)
            {
                if (wcfClient != null)
                {
                    wcfClient.Abort();
                    wcfClient.Close();
                }
                throw;
            }
            finally
            {
                wcfClient = null;
            }
        }


        /// <summary>
        /// Extends the base filter, which accepts only framework LogMessage objects, to contract
        /// LogMessage objects with the same rule: every bit of the message severity must be set in
        /// LogVerbosity.
        /// </summary>
        protected override bool NeedsLogging(object o)
        {
            var result = base.NeedsLogging(o);

            if (!result)
            {
                if (o is Raldatec.LogFramework.Common.PersistenceService.Contract.LogMessage logMessage)
                {
                    result = ((int)logMessage.Severity & (int)this.LogVerbosity) == (int)logMessage.Severity;
                }
            }
            return result;
        }

        #endregion
    }
}
