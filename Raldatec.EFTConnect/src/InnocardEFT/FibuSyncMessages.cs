namespace Raldatec.EFTConnect.InnocardEFT {

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUniqueIDResponse", WrapperNamespace="urn:FibuSyncwsdl", IsWrapped=true)]
    public partial class GetUniqueIDResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;

        public GetUniqueIDResponse() {
        }
        
        public GetUniqueIDResponse(string @return) {
            this.@return = @return;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFinancialDataResponse", WrapperNamespace="urn:FibuSyncwsdl", IsWrapped=true)]
    public partial class GetFinancialDataResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;

        public GetFinancialDataResponse() {
        }
        
        public GetFinancialDataResponse(string @return) {
            this.@return = @return;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMerchantStructureResponse", WrapperNamespace="urn:FibuSyncwsdl", IsWrapped=true)]
    public partial class GetMerchantStructureResponse {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string @return;

        public GetMerchantStructureResponse() {
        }
        
        public GetMerchantStructureResponse(string @return) {
            this.@return = @return;
        }
    }
}
