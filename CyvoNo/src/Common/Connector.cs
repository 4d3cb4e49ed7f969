/*
 * Keeps one login session for three WCF services (payment, customer and document), whose
 * operations callers pass in as delegates. SetEndpoint swaps a shared set of endpoint-specific
 * request objects, which the login, alive-check, interoperability and send paths then fill and
 * hand to those delegates. Send logs in when needed, sends the request and polls until the server
 * reports it finished, and Login runs an interoperability check right after a successful login.
 * The login token and the loggedIn flag are shared state: Login sets them, and Logout, failed
 * alive checks and IsLoggedIn clear them. Every failure is rethrown as a plain Exception whose
 * text ExtractFaultExceptionMessage builds, in the form "[code] message" for service faults.
 */
using System;
using System.ServiceModel;

namespace CyvoNo.Common
{
    /// <summary>
    /// These are the signatures the callers' service operations must match, because Connector
    /// reaches a service only through them.
    /// </summary>
    public delegate IIsSessionAliveResponseType IsAliveDelegate(IIsSessionAliveType isSessionAlive);
    public delegate ILoginLogoutResponseType LoginDelegate(ILoginType login);
    public delegate IResponseType RequestDelegate(IRequestType request);
    public delegate IResponseType RequestFinishedDelegate(IRequestFinishedType requestFinished);
    public delegate ICheckInteroperabilityResponseType InteroperabilityTestDelegate(ICheckInteroperabilityType checkInteroperability);

    public class Connector
    {
        private bool loggedIn = false;
        private string currentLoginToken = string.Empty;
        /// <summary>
        /// This is set only after a non-null alive response, and until then it holds
        /// DateTime.MinValue, so the first IsLoggedIn after a login always asks the server.
        /// </summary>
        private DateTime lastSessionCheck;
        /// <summary>
        /// This starts as None (0), so the first SetEndpoint for any real endpoint differs and
        /// builds the request objects.
        /// </summary>
        private EndpointType endpoint;

        /// <summary>
        /// This holds the detail of the last fault cast by SetEndpoint and is kept between calls.
        /// </summary>
        private ICyvoNoFaultType faultHandler;
        private ILoginType loginType;
        private IUserLoginType userLogin;
        private IRequestFinishedType requestFinished;
        private IIsSessionAliveType isAliveRequest;
        private ICheckInteroperabilityType checkInteropType;

        /// <summary>
        /// The constructor overwrites all five of these defaults.
        /// </summary>
        private int mandant = 7777;
        private string username = string.Empty;
        private string pwd = string.Empty;
        private string hostname = "localhost";
        private int port = 40000;

        public Raldatec.Utils.Common.NetLogEventHandler LoggingHandler;

        /// <summary>
        /// mandant arrives as text and goes through int.Parse, so a non-numeric value throws
        /// FormatException, an empty one throws before parsing and a null one throws
        /// NullReferenceException.
        /// </summary>
        public Connector(string mandant, string username, string pwd, string hostname, int port)
        {
            if (mandant.Length == 0) throw new Exception("Mandant is missing for Abacus login.");
            this.mandant = int.Parse(mandant);
            this.username = username;
            this.pwd = pwd;
            this.hostname = hostname;
            this.port = port;
        }

        /// <summary>
        /// This rebuilds for the current endpoint with the exception, so the fault cast uses that
        /// endpoint's type.
        /// </summary>
        private void SetFaultHandler(Exception ex)
        {
            SetEndpoint(this.endpoint, ex);
        }

        private void SetEndpoint(EndpointType endpoint)
        {
            SetEndpoint(endpoint, null);
        }

        /// <summary>
        /// The objects are rebuilt only when the endpoint changes or an exception is passed, so
        /// repeated calls for one endpoint keep the same instances and their values. With an
        /// exception, the hard cast to that endpoint's FaultException type throws
        /// InvalidCastException for any other exception type, and ExtractFaultExceptionMessage
        /// depends on that. None matches no case and leaves the objects as they were.
        /// </summary>
        private void SetEndpoint(EndpointType endpoint, Exception ex)
        {
            if (this.endpoint != endpoint || ex != null)
            {
                this.endpoint = endpoint;
                switch (endpoint)
                {
                    case EndpointType.Payment:
                        this.checkInteropType = new PaymentService.CheckInteroperabilityType();
                        this.isAliveRequest = new PaymentService.IsSessionAliveType();
                        this.loginType = new PaymentService.LoginType();
                        this.userLogin = new PaymentService.UserLoginType();
                        this.requestFinished = new PaymentService.RequestFinishedType();
                        if (ex != null) this.faultHandler = ((FaultException<PaymentService.CyvoNoFaultType>)ex).Detail as PaymentService.CyvoNoFaultType;
                        break;

                    case EndpointType.Customer:
                        this.checkInteropType = new CustomerService.CheckInteroperabilityType();
                        this.isAliveRequest = new CustomerService.IsSessionAliveType();
                        this.loginType = new CustomerService.LoginType();
                        this.userLogin = new CustomerService.UserLoginType();
                        this.requestFinished = new CustomerService.RequestFinishedType();
                        if (ex != null) this.faultHandler = ((FaultException<CustomerService.CyvoNoFaultType>)ex).Detail as CustomerService.CyvoNoFaultType;
                        break;

                    case EndpointType.Document:
                        this.checkInteropType = new DocumentService.CheckInteroperabilityType();
                        this.isAliveRequest = new DocumentService.IsSessionAliveType();
                        this.loginType = new DocumentService.LoginType();
                        this.userLogin = new DocumentService.UserLoginType();
                        this.requestFinished = new DocumentService.RequestFinishedType();
                        if (ex != null) this.faultHandler = ((FaultException<DocumentService.CyvoNoFaultType>)ex).Detail as DocumentService.CyvoNoFaultType;
                        break;
                }
            }
        }

        /// <summary>
        /// Login and request objects are tagged "Request" and everything else "Response", giving a
        /// label such as "Ns : login (Request)". Nothing is logged while LoggingHandler is null.
        /// </summary>
        private void LogMessage(System.Reflection.MethodInfo method, object context)
        {
            // log in netlog
            bool isRequest = false;
            if (context is ILoginType || context is IRequestType)
            {
                isRequest = true;
            }

            if (this.LoggingHandler != null)
            {
                string context_ref = string.Format("{0} : {1} ({2})", method.ReflectedType.Namespace, method.Name, (isRequest ? "Request" : "Response"));
                LoggingHandler(context_ref, context, false);
            }
        }

        public ILoginType GetLoginType(EndpointType endpoint)
        {
            return GetLoginType(endpoint, false);
        }

        /// <summary>
        /// This fills the shared login object and returns it. With a token, Item carries only the
        /// token; otherwise it carries the user login with name, password and mandant. hidePassword
        /// writes "***" into that same shared object, so a second call without it is needed before
        /// sending, as Login does.
        /// </summary>
        public ILoginType GetLoginType(EndpointType endpoint, bool hidePassword)
        {
            this.SetEndpoint(endpoint);
            if (currentLoginToken != null && currentLoginToken.Length>0)
            {
                // Login Token
                loginType.Item = currentLoginToken;
            }
            else
            {
                // user Login
                userLogin.UserName = this.username;
                userLogin.Password = (hidePassword ? "***" : pwd);
                userLogin.Mandant = this.mandant;
                loginType.Item = userLogin;
            }
            return loginType;
        }

        protected bool IsLoggedIn(Parameters param)
        {
            bool isLoggedIn = false;
            if (loggedIn)
            {
                // GetTimeDiff counts whole seconds, so the server is asked again only once 11 or
                // more seconds have passed since the last successful check. Within that window the
                // cached flag is trusted.
                if (Utils.GetTimeDiff(lastSessionCheck) > 10) loggedIn = IsSessionAlive(param);
                // Clearing the token makes the next Login send credentials rather than the dead
                // token.
                if (!loggedIn) currentLoginToken = string.Empty;
                isLoggedIn = loggedIn;
            }
            return isLoggedIn;
        }

        protected bool IsSessionAlive(Parameters param)
        {
            bool isAlive = false;
            // With no token this returns false without calling the server.
            if (this.HasLoginToken)
            {
                try
                {
                    this.isAliveRequest.LoginToken = this.CurrentLoginToken;
                    IIsSessionAliveResponseType response = param.IsAliveDelegate.Invoke(this.isAliveRequest);
                    // A null response returns false and leaves lastSessionCheck unchanged.
                    if (response != null)
                    {
                        lastSessionCheck = DateTime.Now;
                        isAlive = response.IsAlive;
                    }
                }
                catch (Exception ex)
                {
                    // Any failure ends the session locally before the fault text is rethrown.
                    loggedIn = false;
                    currentLoginToken = string.Empty;
                    throw new Exception(this.ExtractFaultExceptionMessage(endpoint, ex));
                }
            }
            return isAlive;
        }

        protected void InterOperabilityTest(Parameters param)
        {
            try
            {
                // This sends a fixed text, the current time and two operands. It requires a
                // different fixed text back and the exact decimal sum, so 1.001 + 3.502 must come
                // back as 4.503.
                this.checkInteropType.UmlautString = "äöü";
                this.checkInteropType.SystemDateTime = DateTime.Now;
                decimal first = decimal.Parse("1.001");
                decimal second = decimal.Parse("3.502");
                this.checkInteropType.FirstOperand = first;
                this.checkInteropType.SecondOperand = second;
                ICheckInteroperabilityResponseType result = param.InteroperabilityTestDelegate(this.checkInteropType);
                if (result.UmlautString != "äëöüáéóúàèòùâêôû")
                {
                    throw new Exception("CheckInteroperability: UmlautString has invalid value '" + result.UmlautString + "'");
                }
                if (first + second != result.AdditionResult)
                {
                    throw new Exception("CheckInteroperability: AdditionResult has invalid value '" + result.AdditionResult.ToString() + "'.");
                }
            }
            catch (Exception ex)
            {
                // Mismatches are caught here too and rethrown with their own message, while
                // loggedIn stays true.
                throw new Exception(this.ExtractFaultExceptionMessage(endpoint, ex));
            }
        }

        public bool Login(Parameters param)
        {
            this.SetEndpoint(param.EndpointType);
            // login
            try
            {
                // The masked login is logged first, then GetLoginType is called again so the real
                // password is sent. If a token already exists, the token is sent instead of the
                // credentials.
                LogMessage(param.LoginDelegate.Method, this.GetLoginType(this.endpoint, true));
                ILoginLogoutResponseType loginResponse = param.LoginDelegate(this.GetLoginType(this.endpoint));                
                LogMessage(param.LoginDelegate.Method, loginResponse);
                // A null response leaves loggedIn unchanged, so Login skips the test and returns
                // that unchanged value without throwing.
                if (loginResponse != null)
                {
                    this.currentLoginToken = loginResponse.LoginToken;
                    this.loggedIn = true;
                }
            }
            catch (Exception ex)
            {
                loggedIn = false;
                throw new Exception(this.ExtractFaultExceptionMessage(endpoint, ex));
            }
            if (loggedIn)
            {
                // This runs only after a successful login. A failed test throws out of Login even
                // though the token is already stored.
                this.InterOperabilityTest(param);
            }
            return loggedIn;
        }

        public void Logout(Parameters param)
        {
            // Nothing happens unless a session is live.
            if (loggedIn)
            {
                this.SetEndpoint(param.EndpointType);
                try
                {
                    LogMessage(param.LogoutDelegate.Method, this.GetLoginType(this.endpoint, true));
                    ILoginLogoutResponseType logoutResponse = param.LogoutDelegate(this.GetLoginType(this.endpoint));
                    LogMessage(param.LogoutDelegate.Method, logoutResponse);
                }
                finally
                {
                    // This runs even when the logout call throws, so the next Login falls back to
                    // credentials. The failure itself still propagates.
                    loggedIn = false;
                    currentLoginToken = string.Empty;
                }
            }
        }

        /// <summary>
        /// Sends one request on the given endpoint and returns the final response after polling the
        /// server until it reports the request finished. Every failure is rethrown with the text
        /// from ExtractFaultExceptionMessage.
        /// </summary>
        public IResponseType Send(Parameters param, RequestDelegate requestDelegate, IRequestType requestType)
        {
            this.SetEndpoint(param.EndpointType);
            try
            {
                // Login's return value is not checked here.
                if (!this.IsLoggedIn(param)) this.Login(param);
                LogMessage(requestDelegate.Method, requestType);
                IResponseType response = requestDelegate(requestType);
                bool timeout = false;
                DateTime beginSend = DateTime.Now;
                // The loop polls every 10 ms and reuses the shared requestFinished object with the
                // latest RequestID until IsFinished is true.
                while (!response.Response.IsFinished && !timeout)
                {
                    System.Threading.Thread.Sleep(10);
                    requestFinished.RequestID = response.Response.RequestID;
                    response = param.RequestFinishedDelegate(requestFinished);
                    // Timeout
                    if (Utils.GetTimeDiff(beginSend) >= 10)
                    {
                        timeout = true;
                        this.Logout(param);
                        // This is caught by the catch below and rethrown with the same text,
                        // because it is no fault type.
                        throw new Exception("The server did not report the request as finished within 10 seconds.");
                    }
                }
                LogMessage(requestDelegate.Method, response);
                return response;
            }
            catch (Exception ex)
            {
                string errorMessage = this.ExtractFaultExceptionMessage(endpoint, ex);
                // This prefix triggers a logout and a fresh login, but the error is still thrown,
                // so the caller must send the request again.
                if (errorMessage.StartsWith("[8001]"))
                {
                    // Session is invalid: log out and log in again
                    this.Logout(param);
                    this.Login(param);
                }
                throw new Exception(errorMessage);
            }
        }

        /// <summary>
        /// Reads the innermost exception. A fault of the current endpoint's type gives "[Code]
        /// Message", so Code 12 and Message "Not found" give "[12] Not found", and a code of 0 or
        /// less gives only the message. Otherwise it returns a WebException's message, or else the
        /// innermost exception's message.
        /// </summary>
        protected string ExtractFaultExceptionMessage(EndpointType endpoint, Exception ex)
        {
            Exception lastException = ex;
            while(lastException.InnerException!=null) lastException = lastException.InnerException;
            try
            {
                this.SetFaultHandler(lastException);
                if (this.faultHandler != null)
                {
                    string errorMessage = string.Empty;
                    if (this.faultHandler.Code > 0) errorMessage = errorMessage + "[" + this.faultHandler.Code.ToString() + "] ";
                    errorMessage = errorMessage + this.faultHandler.Message;
                    return errorMessage;
                }
            }
            catch (System.InvalidCastException)
            {
                // Faulthandler is still null because exception cast failed and needs a try to another exceptiontype
                try
                {
                    System.Net.WebException webException = (System.Net.WebException)lastException;
                    if (webException.Message != null) return webException.Message;
                }
                catch (System.InvalidCastException)
                {
                }
            }
            return lastException.Message;
        }

        public System.ServiceModel.EndpointAddress UpdateEndpoint(System.ServiceModel.EndpointAddress address)
        {
            string server = address.Uri.AbsoluteUri;
            if (address.Uri.Host!=this.hostname) server = server.Replace(address.Uri.Host, this.hostname);
            if (address.Uri.Port != this.port) server = server.Replace(address.Uri.Port.ToString(), this.port.ToString());

            if (server != address.Uri.AbsoluteUri)
            {
                return new System.ServiceModel.EndpointAddress(server);
            }
            return address;
        }

        // PUBLIC MEMBERS
        public string CurrentLoginToken
        {
            get { return this.currentLoginToken; }
            set { this.currentLoginToken = value; }
        }

        public bool HasLoginToken
        {
            // This is true only when the token is non-empty, and it is what IsSessionAlive checks
            // before calling the server.
            get { return this.currentLoginToken.Length > 0; }
        }

        public string User
        {
            get { return this.username; }
        }

        /// <summary>
        /// This is built from the constructor's host and port and always uses http.
        /// </summary>
        public string Address
        {
            get { return string.Format("http://{0}:{1}", this.hostname, this.port); }
        }
    }
}
