namespace Raldatec.EFTConnect.AdunoEFT {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUniqueID", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetUniqueIDRequest {

		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
		public string userId;

		[System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
		public string password;

        public GetUniqueIDRequest() {
        }

        public GetUniqueIDRequest(string userId, string password) {
            this.userId = userId;
            this.password = password;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName = "GetFinancialData", WrapperNamespace = "http://tempuri.org/", IsWrapped=true)]
    public class GetFinancialDataRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string uniqueId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string rootMerchantId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=2)]
        public int sequenceNr;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=3)]
        public int maxDataBlocNumber;
        
        public GetFinancialDataRequest() {
        }
        
        public GetFinancialDataRequest(string uniqueId, string rootMerchantId, int sequenceNr, int maxDataBlocNumber) {
            this.uniqueId = uniqueId;
            this.rootMerchantId = rootMerchantId;
            this.sequenceNr = sequenceNr;
            this.maxDataBlocNumber = maxDataBlocNumber;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFinancialDataResponse", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetFinancialDataResponse {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public System.Collections.Generic.List<string> GetFinancialDataResult;
        
        public GetFinancialDataResponse() {
        }
        
        public GetFinancialDataResponse(System.Collections.Generic.List<string> GetFinancialDataResult) {
            this.GetFinancialDataResult = GetFinancialDataResult;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMerchantStructure", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class GetMerchantStructureRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string uniqueId;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string rootMerchantId;
        
        public GetMerchantStructureRequest() {
        }
        
        public GetMerchantStructureRequest(string uniqueId, string rootMerchantId) {
            this.uniqueId = uniqueId;
            this.rootMerchantId = rootMerchantId;
        }
    }
    
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.MessageContractAttribute(WrapperName="HelloWorld", WrapperNamespace="http://tempuri.org/", IsWrapped=true)]
    public class HelloWorldRequest {
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=0)]
        public string token;
        
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="http://tempuri.org/", Order=1)]
        public string name;
        
        public HelloWorldRequest() {
        }
        
        public HelloWorldRequest(string token, string name) {
            this.token = token;
            this.name = name;
        }
    }
}
