namespace Raldatec.EFTConnect.CcvEFT {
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
    [System.ServiceModel.ServiceContractAttribute(Namespace="urn:FibuSyncwsdl", ConfigurationName="Cstor.FibuSyncPortType")]
    public interface FibuSyncPortType {
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GetUniqueID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Use=System.ServiceModel.OperationFormatUse.Encoded, Style=System.ServiceModel.OperationFormatStyle.Rpc)]
        GetUniqueIDResponse GetUniqueID(GetUniqueIDRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetUniqueID", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Use=System.ServiceModel.OperationFormatUse.Encoded, Style=System.ServiceModel.OperationFormatStyle.Rpc)]
        System.IAsyncResult BeginGetUniqueID(GetUniqueIDRequest request, System.AsyncCallback callback, object asyncState);
        
        GetUniqueIDResponse EndGetUniqueID(System.IAsyncResult result);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GetFinancialData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Use=System.ServiceModel.OperationFormatUse.Encoded, Style=System.ServiceModel.OperationFormatStyle.Rpc)]
        GetFinancialDataResponse GetFinancialData(GetFinancialDataRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetFinancialData", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Use=System.ServiceModel.OperationFormatUse.Encoded, Style=System.ServiceModel.OperationFormatStyle.Rpc)]
        System.IAsyncResult BeginGetFinancialData(GetFinancialDataRequest request, System.AsyncCallback callback, object asyncState);
        
        GetFinancialDataResponse EndGetFinancialData(System.IAsyncResult result);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(Action="GetMerchantStructure", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Use=System.ServiceModel.OperationFormatUse.Encoded, Style=System.ServiceModel.OperationFormatStyle.Rpc)]
        GetMerchantStructureResponse GetMerchantStructure(GetMerchantStructureRequest request);
        
        /// <remarks/>
        [System.ServiceModel.OperationContractAttribute(AsyncPattern=true, Action="GetMerchantStructure", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(Use=System.ServiceModel.OperationFormatUse.Encoded, Style=System.ServiceModel.OperationFormatStyle.Rpc)]
        System.IAsyncResult BeginGetMerchantStructure(GetMerchantStructureRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMerchantStructureResponse EndGetMerchantStructure(System.IAsyncResult result);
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
}
