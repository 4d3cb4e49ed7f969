/*
 * A notification delivering configuration for one acquirer and terminal. It carries acquirer
 * configuration, card profile table and certification authority data, plus terminal application,
 * e-commerce and contactless application containers. Unlike the SICONFIG notification it has no
 * init server or terminal configuration data, and it is keyed by AcquirerId rather than SCId.
 */
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public class ConfigDataNotification : Message
    {
        public AcquirerConfigData AcquirerConfigData { get; set; }
        public long AcquirerId { get; set; }
        public CardProfileTableData CardProfileTableData { get; set; }
        public CertificationAuthData CertificationAuthData { get; set; }
        public string TerminalId { get; set; }
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }

        public const string Name = "cfgdatantf";
    }
}
