using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Unversioned.Container;

namespace Raldatec.EP2.Client.GenericClientInterface.Types
{
    /// <summary>
    /// Result of a configuration run. The setters are internal, so only this assembly fills it in
    /// and callers read it.
    /// </summary>
    public class RunConfigurationResponse
    {
        /// <summary>
        /// Gets the terminal configuration
        /// </summary>
        /// <value>
        /// The <see cref="TerminalConfigData"/>
        /// </value>
        public TerminalConfigData TerminalConfigData { get; internal set; }

        /// <summary>
        /// Gets the specific acquirer configurations
        /// </summary>
        /// <value>
        /// <see cref="AcquirerInitServerData"/>
        /// </value>
        public IEnumerable<AcquirerInitServerData> AcquirerInitServerData { get; internal set; }
    }
}
