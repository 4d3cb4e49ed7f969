using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using FIBUExport.Configuration.OrganizationFolder;

namespace FIBUExport.Configuration.Export.ESR
{
    /// <summary>
    /// Books the ESR payments of its branches; the detail rule is chosen by the branch the ESR
    /// reference number names. Branches are stored as LocationId elements.
    /// </summary>
    public class ESRBookingRule : BookingRule, IComparable<ESRBookingRule>
    {
        private Dictionary<string, CPBranch> cpBranches;

        public ESRBookingRule() : base()
        {
            cpBranches = new Dictionary<string, CPBranch>();
        }

        [XmlElement("LocationId")]
        public string[] LocationIds
        {
            get
            {
                string[] result = new string[cpBranches.Count];
                cpBranches.Keys.CopyTo(result, 0);
                return result;
            }
            set
            {
                if (value == null)
                {
                    return;
                }
                cpBranches.Clear();
                foreach (string loc in value)
                {
                    addBranch(FibuSyncConfiguration.Instance.OrganizationStructure.getCPBranch(loc));
                }
            }
        }

        public bool containsBranch(string locationId)
        {
            return cpBranches.ContainsKey(locationId);
        }

        public void addBranch(CPBranch branch)
        {
            if (branch != null)
            {
                cpBranches.Add(branch.LocationId, branch);
            }
        }

        /// <summary>
        /// The detail rules of the branch go with it.
        /// </summary>
        public void removeBranch(CPBranch branch)
        {
            if (branch != null)
            {
                cpBranches.Remove(branch.LocationId);
                for (int i = detailRules.Count - 1; i >= 0; i--)
                {
                    if (((ESRDetailRule)detailRules[i]).CPBranch == branch)
                    {
                        detailRules.RemoveAt(i);
                    }
                }
            }
        }

        /// <summary>
        /// The detail rule of the branch with this ESR filial number; null if there is none.
        /// </summary>
        public ESRDetailRule getDetailRule(long filialNummer)
        {
            foreach (ESRDetailRule detailRule in detailRules)
            {
                if (detailRule.CPBranch != null && detailRule.CPBranch.FilialNummer == filialNummer)
                {
                    return detailRule;
                }
            }
            return null;
        }

        public int CompareTo(ESRBookingRule bookingRule)
        {
            return this.description.CompareTo(bookingRule.description);
        }
    }
}
