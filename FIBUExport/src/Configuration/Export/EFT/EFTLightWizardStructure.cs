/*
 * Holds the wizard settings as four XML-serializable lists: one of branch sets and three of
 * product sets.
 */
using System.Collections.Generic;
using System.Xml.Serialization;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Configuration.ProductFolder;

namespace FIBUExport.Configuration.Export.EFT
{
    [XmlRoot("EFTLightWizardStructure")]
    public class EFTLightWizardStructure
    {
        private List<WizardBranchSet> wizardBranchSetList;

        /// <summary>
        /// The compound, daily and commission lists share the WizardProductSet type and differ only
        /// in their XML element names.
        /// </summary>
        private List<WizardProductSet> wizardCompoundSetList;

        private List<WizardProductSet> wizardDailySetList;

        private List<WizardProductSet> wizardCommissionSetList;

        /// <summary>
        /// Every list starts empty, so the getters of a new instance return lists rather than null;
        /// the setters can still replace them with any value, null included.
        /// </summary>
        public EFTLightWizardStructure()
        {
            wizardBranchSetList = new List<WizardBranchSet>();
            wizardCompoundSetList = new List<WizardProductSet>();
            wizardDailySetList = new List<WizardProductSet>();
            wizardCommissionSetList = new List<WizardProductSet>();
        }

        [XmlElement("WizardBranchSet", typeof(WizardBranchSet))]
        public List<WizardBranchSet> WizardBranchSets
        {
            get
            {
                return wizardBranchSetList;
            }
            set
            {
                wizardBranchSetList = value;
            }
        }

        [XmlElement("WizardCompoundSet", typeof(WizardProductSet))]
        public List<WizardProductSet> WizardCompoundSets
        {
            get
            {
                return wizardCompoundSetList;
            }
            set
            {
                wizardCompoundSetList = value;
            }
        }

        [XmlElement("WizardDailySet", typeof(WizardProductSet))]
        public List<WizardProductSet> WizardDailySets
        {
            get
            {
                return wizardDailySetList;
            }
            set
            {
                wizardDailySetList = value;
            }
        }

        [XmlElement("WizardCommissionSet", typeof(WizardProductSet))]
        public List<WizardProductSet> WizardCommissionSets
        {
            get
            {
                return wizardCommissionSetList;
            }
            set
            {
                wizardCommissionSetList = value;
            }
        }
    }
}
