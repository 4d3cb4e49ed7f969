/*
 * Holds the branches of one central for one PMS and stores them in XML as a centralId attribute, a
 * numeric SourcePMS attribute and cpbranch elements. Branches sit in a Hashtable keyed by
 * LocationId, so two branches cannot share a LocationId, and adding a second one throws
 * ArgumentException. Loading through the CPBranches setter links each branch back to this central
 * and promotes NEW to EXISTENT, which addCPBranch does not do. checkIntegrity forwards to every
 * branch that is not INEXISTENT, and GetHTMLOverview renders the central with one row per branch.
 */
namespace FIBUExport.Configuration.OrganizationFolder
{
	using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Linq;
    using System.Text;
    using System.Xml;
    using System.Xml.Serialization;

    using Raldatec.EFTConnect;

    using FIBUExport.Configuration.Export.EFT;
    using FIBUExport.Configuration.ProductFolder;
    using FIBUExport.Common;

	public class CPCentral : IHTMLOverview
	{
	    private string          centralId;
		/// <summary>
		/// Maps LocationId to CPBranch. Hashtable enumeration order is not defined, so CPBranches
		/// and the overview list branches in no fixed order.
		/// </summary>
		private Hashtable		cpBranches;


		public CPCentral()
		{
            // TopasPMS is the default when no PMS is given, including for XML deserialization,
            // before SourcePMS is read.
            this.EndpointPMS = EndpointPMS.TopasPMS;
            this.cpBranches = new Hashtable();
		}

		public CPCentral(EndpointPMS pms, string centralId) : this()
		{
            this.centralId = centralId;
            this.EndpointPMS = pms;
		}

	    [XmlAttribute("centralId")]
		public string CentralId
		{
            get
            {
                return this.centralId;
            }
            set
            {
                this.centralId = value;
            }
		}

	    /// <summary>
	    /// Integer form of EndpointPMS for XML. The setter casts without a range check, so any int
	    /// is accepted.
	    /// </summary>
	    [XmlAttribute("SourcePMS")]
	    public int SourcePMS
	    {
	        get
	        {
	            return (int)EndpointPMS;
	        }

	        set
	        {
	            EndpointPMS = (EndpointPMS)value;
	        }
	    }

	    /// <summary>
	    /// Has a private setter, so it changes only through the constructors or the SourcePMS
	    /// setter.
	    /// </summary>
	    [XmlIgnore]
	    public EndpointPMS EndpointPMS { get; private set; }

	    /// <summary>
	    /// Joins the numeric PMS value and the central id, e.g. PMS value 2 and id "A1" give
	    /// "2_A1".
	    /// </summary>
	    public string CentralKey
        {
            get
            {
                return SourcePMS + "_" + CentralId;
            }
	    }

	    [XmlElement("cpbranch")]
		public CPBranch[]  CPBranches
        {
            get
            {
                // Returns a fresh array, so changing it does not alter the table.
                CPBranch[]  branches = new CPBranch[this.cpBranches.Count];
                this.cpBranches.Values.CopyTo(branches, 0);
                return branches;
            }
            set
            {
                // A null value leaves the current branches in place.
                if (value == null)
                    return;
           
                CPBranch[]  branches = value;
                this.cpBranches.Clear();
                foreach (CPBranch branch in branches)
                {
                    branch.CPCentral = this;
                    if (branch.CPState == CPState.NEW)
                        branch.CPState = CPState.EXISTENT;
                    cpBranches.Add(branch.LocationId, branch);
                }
            }
        }

        /// <summary>
        /// Neither sets the branch's CPCentral nor changes its state, so the caller must have done
        /// that, for example through the CPBranch constructor. A LocationId already present throws.
        /// </summary>
        public void				addCPBranch(CPBranch cpBranch)
		{
			this.cpBranches.Add(cpBranch.LocationId, cpBranch);
		}

        /// <summary>
        /// Looks up by the branch's current LocationId. If LocationId changed after the branch was
        /// added, nothing is removed and no error is raised.
        /// </summary>
        public void				RemoveCPBranch(CPBranch cpBranch)
        {
            this.cpBranches.Remove(cpBranch.LocationId);
        }
        
        /// <summary>
        /// Returns null when no branch has this LocationId.
        /// </summary>
        public CPBranch		getCPBranch(string locationId)
		{
			return this.cpBranches[locationId] as CPBranch;
		}

        public bool				containsCPBranch(string locationId)
		{
			return this.cpBranches.Contains(locationId);
		}

        /// <summary>
        /// Returns the table's live value collection, not a copy. Adding or removing branches while
        /// it is being enumerated breaks the enumeration.
        /// </summary>
        public ICollection		getCPBranches()
		{
			return this.cpBranches.Values;
		}

        internal void checkIntegrity(ref List<MessageObject> messages)
        {
            foreach (CPBranch curBranch in getCPBranches())
            {
                // Prüfung nur auf die Standorte beziehen, die im Einsatz sind
                if (curBranch.CPState != CPState.INEXISTENT)
                    curBranch.checkIntegrity(ref messages);
            }
        }

        #region IHTMLOverview Members

        public string GetHTMLOverview()
        {
            StringBuilder htmlOverview = new StringBuilder();
			

			// PMS
			htmlOverview.AppendLine("<div class=header>" + Resources.Resource.GetString("S1032") + "</div>");
			htmlOverview.AppendLine("<table>");
			htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S1034") + "</td><td>" + this.CentralId + "</td></tr>");
			htmlOverview.AppendLine("<tr><td class=left>" + Resources.Resource.GetString("S1033") + "</td><td>" + Resources.Resource.GetEnumString(this.EndpointPMS) + "</td></tr>");
			
			htmlOverview.AppendLine("</table>");


			// CPBranches
            htmlOverview.AppendLine("<div class=header>" + Resources.Resource.GetString("S0109") + "</div>");
            htmlOverview.AppendLine("<table>");
            htmlOverview.AppendLine("<tr><th>" + Resources.Resource.GetString("S130") + "</th><th>" + Resources.Resource.GetString("S1009") + "</th><th>" + Resources.Resource.GetString("S0115") + "</th><th>" + Resources.Resource.GetString("S0114") + "</th><th>" + Resources.Resource.GetString("S0113") + "</th><th>" + Resources.Resource.GetString("S0111") + "</th><th>" + Resources.Resource.GetString("S1034") + "</th><th>" + Resources.Resource.GetString("S1037") + "</th><th>" + Resources.Resource.GetString("S0110") + "</th></tr>");

            // Each row's GetAffectedRules call sorts the global EFT and ESR rule lists again, and
            // reading FilialNummer may derive it. Both lookups need the branch's CPCentral to be
            // set.
            foreach (CPBranch cpBranch in this.CPBranches)
            {
                htmlOverview.Append("<tr>");
                htmlOverview.Append("<td>" + cpBranch.CommonName + "</td>");
                htmlOverview.Append("<td>" + cpBranch.AddInfo + "</td>");
                htmlOverview.Append("<td>" + cpBranch.Street + "</td>");
                htmlOverview.Append("<td>" + cpBranch.PostalCode + "</td>");
                htmlOverview.Append("<td>" + cpBranch.City + "</td>");
                htmlOverview.Append("<td>" + cpBranch.FilialNummer.ToString() + "</td>");
                htmlOverview.Append("<td>" + cpBranch.BranchId + "</td>");
                htmlOverview.Append("<td>" + Resources.Resource.GetEnumString(cpBranch.CPState) + "</td>");
                htmlOverview.Append("<td>" + cpBranch.GetAffectedRules().ToString() + "</td>");
                htmlOverview.Append("</tr>");
            }
            htmlOverview.AppendLine("</table>");

            return htmlOverview.ToString();
        }

        #endregion
    }
}
