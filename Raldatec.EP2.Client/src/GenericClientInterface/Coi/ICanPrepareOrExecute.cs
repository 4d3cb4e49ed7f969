using Raldatec.EP2.Common.Types;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.COI;

namespace Raldatec.EP2.Client.GenericClientInterface.Coi
{
    /// <summary>
    /// Fluent surface returned by CoiClient.CreateInstance. Setters return the same client so calls
    /// can be chained before sending.
    /// </summary>
    public interface ICanPrepareOrExecute : ICanAddHooks<ICanPrepareOrExecute>, ICanSetCommunicationContext<ICanPrepareOrExecute>
    {
        /// <summary>
        /// Performs a Acquirer initiated COI
        /// </summary>
        /// <param name="acquirerId">Specifies the acquirer id to be used. This overrides any acquirer id's specified using <see cref="SetCommunicationContext"/>.</param>
        /// <param name="scId">Specifies the Secure Client id. This overrides any Secure Client id's specified using <see cref="SetCommunicationContext"/>.</param>
        /// <param name="dataProcessingCommand">Specifies the data processing command type. <see cref="DataProcessingCommand"/></param>
        /// <param name="configDataObject">Specifies which data object will be send. If <see cref="AdminData"/> is queried <see cref="SetAdminData"/> must be used. If a terminal is queried <see cref="SetTerminalConfigData"/> must be used.</param>
        Conversation<ConfigDataNotification, ConfigDataAck> SendCoi(
            long acquirerId, long scId, 
            DataProcessingCommand dataProcessingCommand, 
            ConfigDataObject configDataObject);

        /// <summary>
        /// Requests configuration data from the acquirer. CommunicationType is used only when
        /// TerminalGroupPolicy is in configDataObject. The merchant id goes in only with AdminData,
        /// and the terminal id only with Terminal or TerminalGroup.
        /// </summary>
        Conversation<ConfigDataRequest, ConfigDataResponse> ReceiveCoi(
            long acquirerId,
            long scId,
            ConfigDataObject configDataObject,
            DataRequestType dataRequestType = DataRequestType.Full,
            CommunicationType? communicationType = null);


        /// <summary>
        /// For detailed information about each property read section 3.7.1 "Merchant <-> Acquirer" in EP2-Cloud_Technical_Spec_V700.doc
        /// </summary>
        ICanPrepareOrExecute SetTerminalConfigData(TerminalConfigData terminalConfigData);

        /// <summary>
        /// For detailed information about each property read section 3.8.1 "Merchant - Acquirer" in EP2-Cloud_Technical_Spec_V700.doc
        /// </summary>
        ICanPrepareOrExecute SetAdminData(AdminData adminData);

        /// <summary>
        /// Takes the terminal's TerminalConfigData; a null terminal clears the terminal data.
        /// </summary>
        ICanPrepareOrExecute SetTerminal(Types.Terminal terminal);
        /// <summary>
        /// Takes the merchant's AdminData; a null merchant clears the admin data.
        /// </summary>
        ICanPrepareOrExecute SetMerchant(Types.Merchant merchant);
    }
}
