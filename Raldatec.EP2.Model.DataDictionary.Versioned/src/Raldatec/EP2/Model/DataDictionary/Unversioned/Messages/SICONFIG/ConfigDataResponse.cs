/*
 * A response carrying the configuration data containers for one SCId and terminal: acquirer init
 * server data, card profile table, certification authority data, and terminal application,
 * e-commerce, contactless and terminal configuration data. Any container may be null when not
 * sent.
 */
using System.Collections.Generic;
namespace Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SICONFIG
{
    using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

    public class ConfigDataResponse : Message
    {
        public AcquirerInitServerData AcquirerInitServerData { get; set; }
        public CardProfileTableData CardProfileTableData { get; set; }
        public CertificationAuthData CertificationAuthData { get; set; }
        /// <summary>
        /// Each entry is one AID as raw bytes; the list is not created by this class, so it is null
        /// until assigned.
        /// </summary>
        public List<byte[]> ListOfAids { get; set; }
        public long SCId { get; set; }
        public TerminalApplicationConfigData TerminalApplicationConfigData { get; set; }
        public TerminalApplicationConfigDataECommerce TerminalApplicationConfigDataECommerce { get; set; }
        public TerminalContactlessApplicationConfigData TerminalContactlessApplicationConfigData { get; set; }
        public TerminalConfigData TerminalConfigData { get; set; }
        public string TerminalId { get; set; }

        public const string Name = "cfgdatarsp";
    }
}
