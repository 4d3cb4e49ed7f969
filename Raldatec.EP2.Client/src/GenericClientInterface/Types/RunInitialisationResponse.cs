using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Messages.SIINIT;

namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    /// <summary>
    /// Result of an initialisation run, gathering every part of the acquirer configuration that
    /// came back. The setters are internal, so callers only read it.
    /// </summary>
    public class RunInitialisationResponse
    {
        /// <summary>
        /// Gets the acquirer configuration
        /// </summary>
        /// <value>
        /// The <see cref="AcquirerConfigData"/>
        /// </value>
        public AcquirerConfigData AcquirerConfigData { get; internal set; }

        /// <summary>
        /// Gets the removed configurations.
        /// </summary>
        /// <value>
        /// The <see cref="RemoveConfigData"/> list
        /// </value>
        public IEnumerable<RemoveConfigData> RemoveConfigData { get; internal set; }

        /// <summary>
        /// Gets the activated configuration
        /// </summary>
        /// <value>
        /// The <see cref="ActivateConfigDataNotification"/>
        /// </value>
        public ActivateConfigDataNotification ActivateConfigDataNotification { get; internal set; }

        /// <summary>
        /// Gets the Cardprofiles
        /// </summary>
        /// <value>
        /// The <see cref="CardProfileTableData"/> list
        /// </value>
        public IEnumerable<CardProfileTableData> CardProfileTableData { get; internal set; }

        /// <summary>
        /// Gets the Certification Auths
        /// </summary>
        /// <value>
        /// The <see cref="CertificationAuthData"/> list
        /// </value>
        public IEnumerable<CertificationAuthData> CertificationAuthData { get; internal set; }

        /// <summary>
        /// Gets the Terminal application list
        /// </summary>
        /// <value>
        /// The <see cref="TerminalApplicationConfigData"/> list
        /// </value>
        public IEnumerable<TerminalApplicationConfigData> TerminalApplicationConfigData { get; internal set; }

        /// <summary>
        /// Gets the Terminal application e-commerce list
        /// </summary>
        /// <value>
        /// The <see cref="TerminalApplicationConfigDataECommerce"/> list
        /// </value>
        public IEnumerable<TerminalApplicationConfigDataECommerce> TerminalApplicationConfigDataECommerce { get; internal set; }

        /// <summary>
        /// Gets the Terminal contactless application list
        /// </summary>
        /// <value>
        /// The <see cref="TerminalContactlessApplicationConfigData"/> list
        /// </value>
        public IEnumerable<TerminalContactlessApplicationConfigData> TerminalContactlessApplicationConfigData { get; internal set; }
    }
}
