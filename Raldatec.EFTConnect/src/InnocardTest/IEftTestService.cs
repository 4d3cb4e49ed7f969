namespace Raldatec.EFTConnect.InnocardTest
{
    /// <summary>
    /// Contract of the Innocard test service answered by <see cref="InnocardServiceClient"/>.
    /// </summary>
    [System.ServiceModel.ServiceContractAttribute(ConfigurationName = "InnocardTest.IEftTestService")]
    public interface IEftTestService
    {
        [System.ServiceModel.OperationContractAttribute]
        GetUniqueIDResponse GetUniqueID(GetUniqueIDRequest request);

        [System.ServiceModel.OperationContractAttribute]
        GetMerchantStructureResponse GetMerchantStructure(GetMerchantStructureRequest request);

        [System.ServiceModel.OperationContractAttribute]
        GetFinancialDataResponse GetFinancialData(GetFinancialDataRequest request);
    }
}
