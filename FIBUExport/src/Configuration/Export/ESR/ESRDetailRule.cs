/*
 * Specializes the shared detail rule for ESR exports by tying it to an organization branch, which
 * is persisted only as its location id. Reading that id back through the LocationId setter looks
 * the branch up in the global configuration's organization structure, so that structure must be
 * loaded before this rule is deserialized.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Common;
using FIBUExport.Resources;

namespace FIBUExport.Configuration.Export.ESR
{
    public class ESRDetailRule : DetailRule
    {
        #region member variables

        [XmlIgnore()]
        private CPBranch cpBranch;

        #endregion

        #region constructors
        public ESRDetailRule() : base() { }

        public ESRDetailRule(String defaultBookingText)
            : base(defaultBookingText)
        {
        }

        /// <summary>
        /// LocationId is assigned after cpBranch, so the clone's branch is resolved again by id
        /// through the LocationId setter instead of keeping the copied reference.
        /// </summary>
        public override object Clone()
        {
            return new ESRDetailRule(BookingText)
            {
                BookingText = BookingText,
                currency = this.currency,
                cpBranch = this.cpBranch,
                LocationId = this.LocationId,
                destinationAccount = this.destinationAccount,
                CostCenter = this.CostCenter,
                Element3 = this.Element3,
                Department = this.Department,
                Element5 = this.Element5,
            };
        }

        #endregion

        #region accessor
        [XmlIgnore()]
        public CPBranch CPBranch
        {
            get { return this.cpBranch; }
            set { this.cpBranch = value; }
        }

        [XmlAttribute("LocationId")]
        public String LocationId
        {
            get
            {
                // Returns an empty string rather than null when no branch is set.
                if (this.cpBranch != null)
                    return this.cpBranch.LocationId;
                else
                    return "";
            }
            set
            {
                // A null id leaves the current branch untouched.
                if (value != null)
                {
                    cpBranch = FibuSyncConfiguration.Instance.OrganizationStructure.getCPBranch(value);
                }
            }
        }
        #endregion
        #region integrity check

        public override void checkIntegrity(BookingRule bookingRule, List<MessageObject> infoMessages)
        {
            base.checkIntegrity(bookingRule, infoMessages);
        }

        #endregion
    }
}
