namespace Raldatec.EFTConnect.CcvEFT {
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class FibuSyncPortTypeClient : System.ServiceModel.ClientBase<FibuSyncPortType>, FibuSyncPortType {
        
        private System.ServiceModel.ClientBase<FibuSyncPortType>.BeginOperationDelegate onBeginGetUniqueIDDelegate;
        
        private System.ServiceModel.ClientBase<FibuSyncPortType>.EndOperationDelegate onEndGetUniqueIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetUniqueIDCompletedDelegate;

        private System.ServiceModel.ClientBase<FibuSyncPortType>.BeginOperationDelegate onBeginGetFinancialDataDelegate;

        private System.ServiceModel.ClientBase<FibuSyncPortType>.EndOperationDelegate onEndGetFinancialDataDelegate;

        private System.Threading.SendOrPostCallback onGetFinancialDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<FibuSyncPortType>.BeginOperationDelegate onBeginGetMerchantStructureDelegate;

        private System.ServiceModel.ClientBase<FibuSyncPortType>.EndOperationDelegate onEndGetMerchantStructureDelegate;

        private System.Threading.SendOrPostCallback onGetMerchantStructureCompletedDelegate;

        public event System.EventHandler<GetUniqueIDCompletedEventArgs> GetUniqueIDCompleted;

        public event System.EventHandler<GetFinancialDataCompletedEventArgs> GetFinancialDataCompleted;
        
        public event System.EventHandler<GetMerchantStructureCompletedEventArgs> GetMerchantStructureCompleted;
        
        public FibuSyncPortTypeClient() {
        }
        
        public FibuSyncPortTypeClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public FibuSyncPortTypeClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FibuSyncPortTypeClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public FibuSyncPortTypeClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(binding, remoteAddress) {
        }
        
        public GetUniqueIDResponse GetUniqueID(GetUniqueIDRequest request) {
            return base.Channel.GetUniqueID(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetUniqueID(GetUniqueIDRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetUniqueID(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetUniqueIDResponse EndGetUniqueID(System.IAsyncResult result) {
            return base.Channel.EndGetUniqueID(result);
        }
        
        private System.IAsyncResult OnBeginGetUniqueID(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetUniqueIDRequest request = ((GetUniqueIDRequest)(inValues[0]));
            return this.BeginGetUniqueID(request, callback, asyncState);
        }
        
        private object[] OnEndGetUniqueID(System.IAsyncResult result) {
            GetUniqueIDResponse retVal = this.EndGetUniqueID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUniqueIDCompleted(object state) {
            if ((this.GetUniqueIDCompleted != null)) {
                System.ServiceModel.ClientBase<FibuSyncPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FibuSyncPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUniqueIDCompleted(this, new GetUniqueIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUniqueIDAsync(GetUniqueIDRequest request) {
            this.GetUniqueIDAsync(request, null);
        }
        
        public void GetUniqueIDAsync(GetUniqueIDRequest request, object userState) {
            if ((this.onBeginGetUniqueIDDelegate == null)) {
                this.onBeginGetUniqueIDDelegate = new System.ServiceModel.ClientBase<FibuSyncPortType>.BeginOperationDelegate(this.OnBeginGetUniqueID);
            }
            if ((this.onEndGetUniqueIDDelegate == null)) {
                this.onEndGetUniqueIDDelegate = new System.ServiceModel.ClientBase<FibuSyncPortType>.EndOperationDelegate(this.OnEndGetUniqueID);
            }
            if ((this.onGetUniqueIDCompletedDelegate == null)) {
                this.onGetUniqueIDCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetUniqueIDCompleted);
            }
            base.InvokeAsync(this.onBeginGetUniqueIDDelegate, new object[] {
                        request}, this.onEndGetUniqueIDDelegate, this.onGetUniqueIDCompletedDelegate, userState);
        }

        public GetFinancialDataResponse GetFinancialData(GetFinancialDataRequest request) {
            return base.Channel.GetFinancialData(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetFinancialData(GetFinancialDataRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetFinancialData(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetFinancialDataResponse EndGetFinancialData(System.IAsyncResult result) {
            return base.Channel.EndGetFinancialData(result);
        }
        
        private System.IAsyncResult OnBeginGetFinancialData(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetFinancialDataRequest request = ((GetFinancialDataRequest)(inValues[0]));
            return this.BeginGetFinancialData(request, callback, asyncState);
        }
        
        private object[] OnEndGetFinancialData(System.IAsyncResult result) {
            GetFinancialDataResponse retVal = this.EndGetFinancialData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFinancialDataCompleted(object state) {
            if ((this.GetFinancialDataCompleted != null)) {
                System.ServiceModel.ClientBase<FibuSyncPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FibuSyncPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFinancialDataCompleted(this, new GetFinancialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFinancialDataAsync(GetFinancialDataRequest request) {
            this.GetFinancialDataAsync(request, null);
        }
        
        public void GetFinancialDataAsync(GetFinancialDataRequest request, object userState) {
            if ((this.onBeginGetFinancialDataDelegate == null)) {
                this.onBeginGetFinancialDataDelegate = new System.ServiceModel.ClientBase<FibuSyncPortType>.BeginOperationDelegate(this.OnBeginGetFinancialData);
            }
            if ((this.onEndGetFinancialDataDelegate == null)) {
                this.onEndGetFinancialDataDelegate = new System.ServiceModel.ClientBase<FibuSyncPortType>.EndOperationDelegate(this.OnEndGetFinancialData);
            }
            if ((this.onGetFinancialDataCompletedDelegate == null)) {
                this.onGetFinancialDataCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetFinancialDataCompleted);
            }
            base.InvokeAsync(this.onBeginGetFinancialDataDelegate, new object[] {
                        request}, this.onEndGetFinancialDataDelegate, this.onGetFinancialDataCompletedDelegate, userState);
        }

        public GetMerchantStructureResponse GetMerchantStructure(GetMerchantStructureRequest request) {
            return base.Channel.GetMerchantStructure(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginGetMerchantStructure(GetMerchantStructureRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginGetMerchantStructure(request, callback, asyncState);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public GetMerchantStructureResponse EndGetMerchantStructure(System.IAsyncResult result) {
            return base.Channel.EndGetMerchantStructure(result);
        }
        
        private System.IAsyncResult OnBeginGetMerchantStructure(object[] inValues, System.AsyncCallback callback, object asyncState) {
            GetMerchantStructureRequest request = ((GetMerchantStructureRequest)(inValues[0]));
            return this.BeginGetMerchantStructure(request, callback, asyncState);
        }
        
        private object[] OnEndGetMerchantStructure(System.IAsyncResult result) {
            GetMerchantStructureResponse retVal = this.EndGetMerchantStructure(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMerchantStructureCompleted(object state) {
            if ((this.GetMerchantStructureCompleted != null)) {
                System.ServiceModel.ClientBase<FibuSyncPortType>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<FibuSyncPortType>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMerchantStructureCompleted(this, new GetMerchantStructureCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMerchantStructureAsync(GetMerchantStructureRequest request) {
            this.GetMerchantStructureAsync(request, null);
        }
        
        public void GetMerchantStructureAsync(GetMerchantStructureRequest request, object userState) {
            if ((this.onBeginGetMerchantStructureDelegate == null)) {
                this.onBeginGetMerchantStructureDelegate = new System.ServiceModel.ClientBase<FibuSyncPortType>.BeginOperationDelegate(this.OnBeginGetMerchantStructure);
            }
            if ((this.onEndGetMerchantStructureDelegate == null)) {
                this.onEndGetMerchantStructureDelegate = new System.ServiceModel.ClientBase<FibuSyncPortType>.EndOperationDelegate(this.OnEndGetMerchantStructure);
            }
            if ((this.onGetMerchantStructureCompletedDelegate == null)) {
                this.onGetMerchantStructureCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMerchantStructureCompleted);
            }
            base.InvokeAsync(this.onBeginGetMerchantStructureDelegate, new object[] {
                        request}, this.onEndGetMerchantStructureDelegate, this.onGetMerchantStructureCompletedDelegate, userState);
        }
    }
}
