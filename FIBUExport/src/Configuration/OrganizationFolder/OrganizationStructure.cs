namespace FIBUExport.Configuration.OrganizationFolder
{
    using System.Collections.Generic;
    using System.Xml.Serialization;
    using Raldatec.EFTConnect;
    using FIBUExport.Common;

    /// <summary>
    /// The merchant structure of organization.xml: the centrals of each PMS with their branches
    /// and terminals.
    /// </summary>
    [XmlRoot("OrganizationStructure")]
    public class OrganizationStructure
    {
        private List<CPCentral> cpCentrals;

        public OrganizationStructure()
        {
            this.cpCentrals = new List<CPCentral>();
        }

        [XmlElement("cpcentral", Type = typeof(CPCentral))]
        public List<CPCentral> CPCentrals
        {
            get { return this.cpCentrals; }
            set { this.cpCentrals = value; }
        }

        /// <summary>
        /// Returns null when no central holds the location.
        /// </summary>
        public CPBranch getCPBranch(string locationId)
        {
            foreach (CPCentral central in cpCentrals)
            {
                if (central.containsCPBranch(locationId))
                {
                    return central.getCPBranch(locationId);
                }
            }
            return null;
        }

        /// <summary>
        /// The branch whose ESR filial number (first nine digits of an ESR reference) matches.
        /// </summary>
        public CPBranch getCPBranchByFilialNummer(long filialNummer)
        {
            foreach (CPCentral central in cpCentrals)
            {
                foreach (CPBranch branch in central.CPBranches)
                {
                    if (branch.FilialNummer == filialNummer)
                    {
                        return branch;
                    }
                }
            }
            return null;
        }

        /// <summary>
        /// The branch of the given PMS that owns the ep2 terminal.
        /// </summary>
        public CPBranch GetBranchByEp2(EndpointPMS endpointPMS, string terminalId)
        {
            foreach (CPCentral central in cpCentrals)
            {
                if (central.EndpointPMS != endpointPMS)
                {
                    continue;
                }
                foreach (CPBranch branch in central.CPBranches)
                {
                    foreach (CPTerminal terminal in branch.Terminals)
                    {
                        if (terminal.TerminalId == terminalId)
                        {
                            return branch;
                        }
                    }
                }
            }
            return null;
        }

        public void checkIntegrity(ref List<MessageObject> messages)
        {
            foreach (CPCentral central in cpCentrals)
            {
                central.checkIntegrity(ref messages);
            }
        }
    }
}
