/*
 * Extends DetailRule with a product and a CPBranch. XML stores them as ProductId and LocationId
 * strings, and the setters look the objects up again through FibuSyncConfiguration during
 * deserialization. Empty strings stand for a missing product or branch, which the key built in
 * EFTBookingRule.prepareForProcessing relies on.
 */
using System;
using System.Collections.Generic;
using FIBUExport.Configuration.OrganizationFolder;
using FIBUExport.Configuration.ProductFolder;
using System.Xml.Serialization;
using FIBUExport.Common;

namespace FIBUExport.Configuration.Export.EFT
{
    public class EFTDetailRule : DetailRule
    {
        private CPBranch cpBranch;

        [XmlIgnore]
        private Product product;


        /// <summary>
        /// Constructor
        /// </summary>
        public EFTDetailRule()
            : base()
        {

        }

        public EFTDetailRule(string defaultBookingText)
            : base(defaultBookingText)
        {
        }

        /// <summary>
        /// Builds a copy with the same booking text, currency, branch, product and account
        /// elements. The product is set through ProductId, so it is looked up again in the product
        /// pool. The branch is first assigned directly and then looked up again through LocationId.
        /// </summary>
        public override object Clone()
        {
            EFTDetailRule detailRule = new EFTDetailRule(base.BookingText);

            detailRule.BookingText = this.BookingText;
            detailRule.currency = this.currency;
            
            detailRule.cpBranch = this.cpBranch;
            detailRule.ProductId = this.ProductId;
            detailRule.LocationId = this.LocationId;
            detailRule.destinationAccount = this.destinationAccount;
            detailRule.CostCenter = this.CostCenter;
            detailRule.Element3 = this.Element3;
            detailRule.Department = this.Department;
            detailRule.Element5 = this.Element5;

            return detailRule;
        }

        [XmlIgnore]
        public CPBranch CPBranch
        {
            get { return cpBranch; }
            set { cpBranch = value; }
        }

        [XmlAttribute("LocationId")]
        public String LocationId
        {
            // Returns an empty string, never null, when no branch is set.
            get 
            {
                if (cpBranch != null)
                    return cpBranch.LocationId;
                else
                    return "";
            }
            set 
            {
                // Null leaves the current branch unchanged.
                if (value != null)
                    cpBranch = FibuSyncConfiguration.Instance.OrganizationStructure.getCPBranch(value);
            }
        }

        [XmlAttribute("ProductId")]
        public String ProductId
        {
            get
            {
                if (product != null)
                    return product.ProductId.ToString();
                else
                    return "";
            }
            set
            {
                // An empty string leaves the product unchanged. Otherwise the text must parse as
                // an int: "12" loads product 12, and non-numeric text makes Int32.Parse throw
                // FormatException.
                if (value.Length > 0)
                    product = FibuSyncConfiguration.Instance.ProductPool.getProductById(Int32.Parse(value));
            }
        }

        [XmlIgnore]
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }

        /// <summary>
        /// Generate error and warning messages about problems
        /// in the configuration of this booking rule
        /// </summary>
        public override void checkIntegrity(BookingRule bookingRule, List<MessageObject> infoMessages)
        {
            base.checkIntegrity(bookingRule, infoMessages);
        }

    }
}
