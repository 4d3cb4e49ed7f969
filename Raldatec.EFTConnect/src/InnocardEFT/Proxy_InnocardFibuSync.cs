namespace Raldatec.EFTConnect.InnocardEFT {
    using System;
    

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetUniqueID", WrapperNamespace="urn:FibuSyncwsdl", IsWrapped=true)]
    public partial class GetUniqueIDRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string UserId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string Password;

        public GetUniqueIDRequest() {
        }
        
        public GetUniqueIDRequest(string UserId, string Password) {
            this.UserId = UserId;
            this.Password = Password;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:FibuSyncwsdl", ConfigurationName="Innocard.FibuSyncPortType")]
    public interface FibuSyncPortType {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GetUniqueID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Use=System.ServiceModel.OperationFormatUse.Encoded, Style=System.ServiceModel.OperationFormatStyle.Rpc)]
        GetUniqueIDResponse GetUniqueID(GetUniqueIDRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GetFinancialData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Use=System.ServiceModel.OperationFormatUse.Encoded, Style=System.ServiceModel.OperationFormatStyle.Rpc)]
        GetFinancialDataResponse GetFinancialData(GetFinancialDataRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GetMerchantStructure", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Use=System.ServiceModel.OperationFormatUse.Encoded, Style=System.ServiceModel.OperationFormatStyle.Rpc)]
        GetMerchantStructureResponse GetMerchantStructure(GetMerchantStructureRequest request);
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetFinancialData", WrapperNamespace="urn:FibuSyncwsdl", IsWrapped=true)]
    public partial class GetFinancialDataRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string UniqueId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string RootMerchantId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=2)]
        public int SequenceNr;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=3)]
        public int MaxBlocNumber;

        public GetFinancialDataRequest() {
        }
        
        public GetFinancialDataRequest(string UniqueId, string RootMerchantId, int SequenceNr, int MaxBlocNumber) {
            this.UniqueId = UniqueId;
            this.RootMerchantId = RootMerchantId;
            this.SequenceNr = SequenceNr;
            this.MaxBlocNumber = MaxBlocNumber;
        }
    }
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ServiceModel.MessageContractAttribute(WrapperName="GetMerchantStructure", WrapperNamespace="urn:FibuSyncwsdl", IsWrapped=true)]
    public partial class GetMerchantStructureRequest {
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=0)]
        public string UniqueId;
        
        /// <remarks/>
        [System.ServiceModel.MessageBodyMemberAttribute(Namespace="", Order=1)]
        public string RootMerchantId;

        public GetMerchantStructureRequest() {
        }
        
        public GetMerchantStructureRequest(string UniqueId, string RootMerchantId) {
            this.UniqueId = UniqueId;
            this.RootMerchantId = RootMerchantId;
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public interface FibuSyncPortTypeChannel : FibuSyncPortType, System.ServiceModel.IClientChannel {
    }

    /// <remarks/>
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public partial class FibuSyncPortTypeClient : System.ServiceModel.ClientBase<FibuSyncPortType>, FibuSyncPortType {
        
        /// <remarks/>
        public FibuSyncPortTypeClient() {
        }
        
        /// <remarks/>
        public FibuSyncPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        /// <remarks/>
        public FibuSyncPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public FibuSyncPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        /// <remarks/>
        public FibuSyncPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }

        /// <remarks/>
        public GetUniqueIDResponse GetUniqueID(GetUniqueIDRequest request) {
            return base.Channel.GetUniqueID(request);
        }
        
        /// <remarks/>
        public GetFinancialDataResponse GetFinancialData(GetFinancialDataRequest request) {
            return base.Channel.GetFinancialData(request);
        }
        
        /// <remarks/>
        public GetMerchantStructureResponse GetMerchantStructure(GetMerchantStructureRequest request) {
            return base.Channel.GetMerchantStructure(request);
        }
    }
}
