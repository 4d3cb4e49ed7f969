namespace Raldatec.EFTConnect.AdunoEFT {
    using System;



    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    public class ExternalServiceClient : System.ServiceModel.ClientBase<IExternalService>, IExternalService {
        
        private System.ServiceModel.ClientBase<IExternalService>.BeginOperationDelegate onBeginGetUniqueIDDelegate;
        
        private System.ServiceModel.ClientBase<IExternalService>.EndOperationDelegate onEndGetUniqueIDDelegate;
        
        private System.Threading.SendOrPostCallback onGetUniqueIDCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IExternalService>.BeginOperationDelegate onBeginGetFinancialDataDelegate;
        
        private System.ServiceModel.ClientBase<IExternalService>.EndOperationDelegate onEndGetFinancialDataDelegate;
        
        private System.Threading.SendOrPostCallback onGetFinancialDataCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IExternalService>.BeginOperationDelegate onBeginGetMerchantStructureDelegate;
        
        private System.ServiceModel.ClientBase<IExternalService>.EndOperationDelegate onEndGetMerchantStructureDelegate;
        
        private System.Threading.SendOrPostCallback onGetMerchantStructureCompletedDelegate;
        
        private System.ServiceModel.ClientBase<IExternalService>.BeginOperationDelegate onBeginHelloWorldDelegate;
        
        private System.ServiceModel.ClientBase<IExternalService>.EndOperationDelegate onEndHelloWorldDelegate;
        
        private System.Threading.SendOrPostCallback onHelloWorldCompletedDelegate;
        
        public event System.EventHandler<GetUniqueIDCompletedEventArgs> GetUniqueIDCompleted;
        
        public event System.EventHandler<GetFinancialDataCompletedEventArgs> GetFinancialDataCompleted;
        
        public event System.EventHandler<GetMerchantStructureCompletedEventArgs> GetMerchantStructureCompleted;
        
        public event System.EventHandler<HelloWorldCompletedEventArgs> HelloWorldCompleted;
        
        public ExternalServiceClient() {
        }
        
        public ExternalServiceClient(string endpointConfigurationName) : 
                base(endpointConfigurationName) {
        }
        
        public ExternalServiceClient(string endpointConfigurationName, string remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ExternalServiceClient(string endpointConfigurationName, System.ServiceModel.EndpointAddress remoteAddress) : 
                base(endpointConfigurationName, remoteAddress) {
        }
        
        public ExternalServiceClient(System.ServiceModel.Channels.Binding binding, System.ServiceModel.EndpointAddress remoteAddress) : 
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
            GetUniqueIDRequest inValue0 = ((GetUniqueIDRequest)(inValues[0]));
            return this.BeginGetUniqueID(inValue0, callback, asyncState);
        }
        
        private object[] OnEndGetUniqueID(System.IAsyncResult result) {
            GetUniqueIDResponse retVal = this.EndGetUniqueID(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetUniqueIDCompleted(object state) {
            if ((this.GetUniqueIDCompleted != null)) {
                System.ServiceModel.ClientBase<IExternalService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IExternalService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetUniqueIDCompleted(this, new GetUniqueIDCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetUniqueIDAsync(GetUniqueIDRequest request) {
            this.GetUniqueIDAsync(request, null);
        }
        
        public void GetUniqueIDAsync(GetUniqueIDRequest request, object userState) {
            if ((this.onBeginGetUniqueIDDelegate == null)) {
                this.onBeginGetUniqueIDDelegate = new System.ServiceModel.ClientBase<IExternalService>.BeginOperationDelegate(this.OnBeginGetUniqueID);
            }
            if ((this.onEndGetUniqueIDDelegate == null)) {
                this.onEndGetUniqueIDDelegate = new System.ServiceModel.ClientBase<IExternalService>.EndOperationDelegate(this.OnEndGetUniqueID);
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
            GetFinancialDataRequest inValue0 = ((GetFinancialDataRequest)(inValues[0]));
            return this.BeginGetFinancialData(inValue0, callback, asyncState);
        }
        
        private object[] OnEndGetFinancialData(System.IAsyncResult result) {
            GetFinancialDataResponse retVal = this.EndGetFinancialData(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetFinancialDataCompleted(object state) {
            if ((this.GetFinancialDataCompleted != null)) {
                System.ServiceModel.ClientBase<IExternalService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IExternalService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetFinancialDataCompleted(this, new GetFinancialDataCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetFinancialDataAsync(GetFinancialDataRequest request) {
            this.GetFinancialDataAsync(request, null);
        }
        
        public void GetFinancialDataAsync(GetFinancialDataRequest request, object userState) {
            if ((this.onBeginGetFinancialDataDelegate == null)) {
                this.onBeginGetFinancialDataDelegate = new System.ServiceModel.ClientBase<IExternalService>.BeginOperationDelegate(this.OnBeginGetFinancialData);
            }
            if ((this.onEndGetFinancialDataDelegate == null)) {
                this.onEndGetFinancialDataDelegate = new System.ServiceModel.ClientBase<IExternalService>.EndOperationDelegate(this.OnEndGetFinancialData);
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
            GetMerchantStructureRequest inValue0 = ((GetMerchantStructureRequest)(inValues[0]));
            return this.BeginGetMerchantStructure(inValue0, callback, asyncState);
        }
        
        private object[] OnEndGetMerchantStructure(System.IAsyncResult result) {
            GetMerchantStructureResponse retVal = this.EndGetMerchantStructure(result);
            return new object[] {
                    retVal};
        }
        
        private void OnGetMerchantStructureCompleted(object state) {
            if ((this.GetMerchantStructureCompleted != null)) {
                System.ServiceModel.ClientBase<IExternalService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IExternalService>.InvokeAsyncCompletedEventArgs)(state));
                this.GetMerchantStructureCompleted(this, new GetMerchantStructureCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void GetMerchantStructureAsync(GetMerchantStructureRequest request) {
            this.GetMerchantStructureAsync(request, null);
        }
        
        public void GetMerchantStructureAsync(GetMerchantStructureRequest request, object userState) {
            if ((this.onBeginGetMerchantStructureDelegate == null)) {
                this.onBeginGetMerchantStructureDelegate = new System.ServiceModel.ClientBase<IExternalService>.BeginOperationDelegate(this.OnBeginGetMerchantStructure);
            }
            if ((this.onEndGetMerchantStructureDelegate == null)) {
                this.onEndGetMerchantStructureDelegate = new System.ServiceModel.ClientBase<IExternalService>.EndOperationDelegate(this.OnEndGetMerchantStructure);
            }
            if ((this.onGetMerchantStructureCompletedDelegate == null)) {
                this.onGetMerchantStructureCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnGetMerchantStructureCompleted);
            }
            base.InvokeAsync(this.onBeginGetMerchantStructureDelegate, new object[] {
                        request}, this.onEndGetMerchantStructureDelegate, this.onGetMerchantStructureCompletedDelegate, userState);
        }
        
        public HelloWorldResponse HelloWorld(HelloWorldRequest request) {
            return base.Channel.HelloWorld(request);
        }
        
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public System.IAsyncResult BeginHelloWorld(HelloWorldRequest request, System.AsyncCallback callback, object asyncState) {
            return base.Channel.BeginHelloWorld(request, callback, asyncState);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        public HelloWorldResponse EndHelloWorld(System.IAsyncResult result) {
            return base.Channel.EndHelloWorld(result);
        }
        
        private System.IAsyncResult OnBeginHelloWorld(object[] inValues, System.AsyncCallback callback, object asyncState) {
            HelloWorldRequest inValue0 = ((HelloWorldRequest)(inValues[0]));
            return this.BeginHelloWorld(inValue0, callback, asyncState);
        }
        
        private object[] OnEndHelloWorld(System.IAsyncResult result) {
            HelloWorldResponse retVal = this.EndHelloWorld(result);
            return new object[] {
                    retVal};
        }
        
        private void OnHelloWorldCompleted(object state) {
            if ((this.HelloWorldCompleted != null)) {
                System.ServiceModel.ClientBase<IExternalService>.InvokeAsyncCompletedEventArgs e = ((System.ServiceModel.ClientBase<IExternalService>.InvokeAsyncCompletedEventArgs)(state));
                this.HelloWorldCompleted(this, new HelloWorldCompletedEventArgs(e.Results, e.Error, e.Cancelled, e.UserState));
            }
        }
        
        public void HelloWorldAsync(HelloWorldRequest request) {
            this.HelloWorldAsync(request, null);
        }
        
        public void HelloWorldAsync(HelloWorldRequest request, object userState) {
            if ((this.onBeginHelloWorldDelegate == null)) {
                this.onBeginHelloWorldDelegate = new System.ServiceModel.ClientBase<IExternalService>.BeginOperationDelegate(this.OnBeginHelloWorld);
            }
            if ((this.onEndHelloWorldDelegate == null)) {
                this.onEndHelloWorldDelegate = new System.ServiceModel.ClientBase<IExternalService>.EndOperationDelegate(this.OnEndHelloWorld);
            }
            if ((this.onHelloWorldCompletedDelegate == null)) {
                this.onHelloWorldCompletedDelegate = new System.Threading.SendOrPostCallback(this.OnHelloWorldCompleted);
            }
            base.InvokeAsync(this.onBeginHelloWorldDelegate, new object[] {
                        request}, this.onEndHelloWorldDelegate, this.onHelloWorldCompletedDelegate, userState);
        }
    }
}
