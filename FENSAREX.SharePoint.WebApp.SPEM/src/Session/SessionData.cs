using System;

using FENSAREX.SharePoint.Core.SPEM.Data;

namespace FENSAREX.SharePoint.WebApp.SPEM.Session
{
    /// <summary>
    /// This is the general session state object for pages that have no processing of their own.
    /// </summary>
    [Serializable]
    public class SessionData : BaseSessionData
    {
        /// <summary>
        /// This is the constructor for our general Session State.
        /// </summary>
        protected internal SessionData()
        {
        }

        /// <summary>
        /// This method does no work for the general session state.
        /// </summary>
        /// <param name="oAppManager">The application manager to use to communicate with SharePoint.</param>
        /// <param name="xmlRootNode">Our XML root element for our XML document.</param>
        protected internal void Process(ApplicationManager oAppManager, System.Xml.XmlElement xmlRootNode)
        {
        }
    }
}
