namespace Raldatec.EFTConnect.AdunoEFT
{
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "AdunoEFT.IExternalService")]
    public interface IExternalService
    {
        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IExternalService/GetUniqueID", ReplyAction = "http://tempuri.org/IExternalService/GetUniqueIDResponse")]
        GetUniqueIDResponse GetUniqueID(GetUniqueIDRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IExternalService/GetUniqueID", ReplyAction = "http://tempuri.org/IExternalService/GetUniqueIDResponse")]
        System.IAsyncResult BeginGetUniqueID(GetUniqueIDRequest request, System.AsyncCallback callback, object asyncState);
        
        GetUniqueIDResponse EndGetUniqueID(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IExternalService/GetFinancialData", ReplyAction = "http://tempuri.org/IExternalService/GetFinancialDataResponse")]
        GetFinancialDataResponse GetFinancialData(GetFinancialDataRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IExternalService/GetFinancialData", ReplyAction = "http://tempuri.org/IExternalService/GetFinancialDataResponse")]
        System.IAsyncResult BeginGetFinancialData(GetFinancialDataRequest request, System.AsyncCallback callback, object asyncState);
        
        GetFinancialDataResponse EndGetFinancialData(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IExternalService/GetMerchantStructure", ReplyAction = "http://tempuri.org/IExternalService/GetMerchantStructureResponse")]
        GetMerchantStructureResponse GetMerchantStructure(GetMerchantStructureRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IExternalService/GetMerchantStructure", ReplyAction = "http://tempuri.org/IExternalService/GetMerchantStructureResponse")]
        System.IAsyncResult BeginGetMerchantStructure(GetMerchantStructureRequest request, System.AsyncCallback callback, object asyncState);
        
        GetMerchantStructureResponse EndGetMerchantStructure(System.IAsyncResult result);

        [System.ServiceModel.OperationContractAttribute(Action = "http://tempuri.org/IExternalService/HelloWorld", ReplyAction = "http://tempuri.org/IExternalService/HelloWorldResponse")]
        HelloWorldResponse HelloWorld(HelloWorldRequest request);
        
        [System.ServiceModel.OperationContractAttribute(AsyncPattern = true, Action = "http://tempuri.org/IExternalService/HelloWorld", ReplyAction = "http://tempuri.org/IExternalService/HelloWorldResponse")]
        System.IAsyncResult BeginHelloWorld(HelloWorldRequest request, System.AsyncCallback callback, object asyncState);
        
        HelloWorldResponse EndHelloWorld(System.IAsyncResult result);
    }
}
