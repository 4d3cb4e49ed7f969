// Message types, message contracts and client of the Abacus Payment service (PaymentPort), generated-code style;
// the core types implement the CyvoNo.Common interfaces the Connector works with.
namespace CyvoNo.PaymentService {
    using CyvoNo.Common;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    // DataContract too: Mono's WCF client reads fault details with DataContractSerializer, .NET with XmlSerializer.
    [System.Runtime.Serialization.DataContractAttribute(Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class CyvoNoFaultType : ICyvoNoFaultType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=0)]
        public long Code { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=1)]
        public string Message { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        [System.Runtime.Serialization.DataMemberAttribute(Order=2)]
        public string Cause { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class UserLoginType : IUserLoginType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UserName { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Password { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int Mandant { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class LoginType : ILoginType {

        [System.Xml.Serialization.XmlElementAttribute("LoginToken", typeof(string), Order=0)]
        [System.Xml.Serialization.XmlElementAttribute("UserLogin", typeof(UserLoginType), Order=0)]
        public object Item { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class LoginLogoutResponseType : ILoginLogoutResponseType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LoginToken { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class IsSessionAliveType : IIsSessionAliveType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LoginToken { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class IsSessionAliveResponseType : IIsSessionAliveResponseType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool IsAlive { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class CheckInteroperabilityType : ICheckInteroperabilityType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UmlautString { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public System.DateTime SystemDateTime { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public decimal FirstOperand { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal SecondOperand { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class CheckInteroperabilityResponseType : ICheckInteroperabilityResponseType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UmlautString { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public decimal AdditionResult { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class RequestFinishedType : IRequestFinishedType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string RequestID { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public partial class ACResponseType : IACResponseType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public bool IsFinished { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string RequestID { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes")]
    public partial class PaymentRequestType : IRequestType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string LoginToken { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public OperationType Operation { get; set; }

        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public PaymentComType Payment { get; set; }

        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OperationSpecified { get; set; }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes")]
    public partial class PaymentResponseType : IResponseType {

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public ACResponseType Response { get; set; }

        [System.Xml.Serialization.XmlElementAttribute("Payment", Order=1)]
        public PaymentComType[] Payment { get; set; }

        IACResponseType IResponseType.Response {
            get { return this.Response; }
        }
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class loginRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public LoginType Login;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class loginResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public LoginLogoutResponseType LoginResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logoutRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public LoginType Logout;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class logoutResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public LoginLogoutResponseType LogoutResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class pingRequest {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class pingResponse {
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isFinishedRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public RequestFinishedType IsFinished;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isFinishedResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public PaymentResponseType IsFinishedResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class interoperabilityTestRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public CheckInteroperabilityType CheckInteroperability;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class interoperabilityTestResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public CheckInteroperabilityResponseType CheckInteroperabilityResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isAliveRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public IsSessionAliveType IsSessionAlive;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class isAliveResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes", Order=0)]
        public IsSessionAliveResponseType IsSessionAliveResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class insertRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentRequestType Insert;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class insertResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentResponseType InsertResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentRequestType Update;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class updateResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentResponseType UpdateResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class saveRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentRequestType Save;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class saveResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentResponseType SaveResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class defaultValuesRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentRequestType DefaultValues;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class defaultValuesResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentResponseType DefaultValuesResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class findRequest {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentRequestType Find;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(IsWrapped=false)]
    public partial class findResponse {

        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/PaymentTypes", Order=0)]
        public PaymentResponseType FindResponse;
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    public partial class PaymentPortClient : System.ServiceModel.ClientBase<PaymentPort>, PaymentPort {

        public PaymentPortClient() {
        }

        public PaymentPortClient(string endpointConfigurationName) :
                base(endpointConfigurationName) {
        }

        public PaymentPortClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) :
                base(binding, remoteAddress) {
        }

        public loginResponse login(loginRequest request) {
            return base.Channel.login(request);
        }

        public logoutResponse logout(logoutRequest request) {
            return base.Channel.logout(request);
        }

        public pingResponse ping(pingRequest request) {
            return base.Channel.ping(request);
        }

        public isFinishedResponse isFinished(isFinishedRequest request) {
            return base.Channel.isFinished(request);
        }

        public interoperabilityTestResponse interoperabilityTest(interoperabilityTestRequest request) {
            return base.Channel.interoperabilityTest(request);
        }

        public isAliveResponse isAlive(isAliveRequest request) {
            return base.Channel.isAlive(request);
        }

        public insertResponse insert(insertRequest request) {
            return base.Channel.insert(request);
        }

        public updateResponse update(updateRequest request) {
            return base.Channel.update(request);
        }

        public saveResponse save(saveRequest request) {
            return base.Channel.save(request);
        }

        public defaultValuesResponse defaultValues(defaultValuesRequest request) {
            return base.Channel.defaultValues(request);
        }

        public findResponse find(findRequest request) {
            return base.Channel.find(request);
        }
    }
}
