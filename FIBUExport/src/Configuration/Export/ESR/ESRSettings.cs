/*
 * A plain settings object for ESR output that XmlSerializer maps to one ESRType attribute and one
 * child element per other property. It has no validation or logic. Every property reads and writes
 * its backing field directly, and any element missing from the XML keeps the field's initial
 * value.
 */
using System;
using System.Xml.Serialization;
using FIBUExport.Common;
using FIBUExport.Resources;
using System.Security.Cryptography;

namespace FIBUExport.Configuration.Export.ESR
{
    public class ESRSettings
    {
        private ESRType esrType;

        private int topOffset;

        private int leftOffset;

        /// <summary>
        /// Two recipient blocks of five free-text lines each. They all start as empty strings, so
        /// code reading an unset line gets an empty string, never null.
        /// </summary>
        private String recipient1Line1 = String.Empty;

        private String recipient1Line2 = String.Empty;

        private String recipient1Line3 = String.Empty;

        private String recipient1Line4 = String.Empty;

        private String recipient1Line5 = String.Empty;

        private String recipient2Line1 = String.Empty;

        private String recipient2Line2 = String.Empty;

        private String recipient2Line3 = String.Empty;

        private String recipient2Line4 = String.Empty;

        private String recipient2Line5 = String.Empty;

        private String postAccountNo = String.Empty;

        /// <summary>
        /// Unlike the other strings, this one starts with a fixed six-character default, so it
        /// keeps that value when the XML has no InternalUserNo element.
        /// </summary>
        private String internalUserNo = "000000";

        private String esrTitle = String.Empty;

        private String esrText = String.Empty;

        public ESRSettings()
        {
        }

        /// <summary>
        /// Serialized as an attribute of the settings element rather than as a child element, and
        /// written by its enum member name.
        /// </summary>
        [XmlAttribute("ESRType")]
        public ESRType ESRType
        {
            get
            {
                return this.esrType;
            }
            set
            {
                this.esrType = value;
            }
        }
		
        [XmlElement("Recipient1Line1")]
		 public String Recipient1Line1
        {
			get { return this.recipient1Line1;}
			set { this.recipient1Line1= value;}
		 }
		
        [XmlElement("Recipient1Line2")]
		 public String Recipient1Line2
        {
			get { return this.recipient1Line2;}
			set { this.recipient1Line2= value;}
		 }
		
        [XmlElement("Recipient1Line3")]
		 public String Recipient1Line3
        {
			get { return this.recipient1Line3;}
			set { this.recipient1Line3= value;}
		 }
		
        [XmlElement("Recipient1Line4")]
		 public String Recipient1Line4
        {
			get { return this.recipient1Line4;}
			set { this.recipient1Line4= value;}
		 }
		
        [XmlElement("Recipient1Line5")]
		 public String Recipient1Line5
        {
			get { return this.recipient1Line5;}
			set { this.recipient1Line5= value;}
		 }
		
        [XmlElement("Recipient2Line1")]
		 public String Recipient2Line1
        {
			get { return this.recipient2Line1;}
			set { this.recipient2Line1= value;}
		 }
		
        [XmlElement("Recipient2Line2")]
		 public String Recipient2Line2
        {
			get { return this.recipient2Line2;}
			set { this.recipient2Line2= value;}
		 }
		
        [XmlElement("Recipient2Line3")]
		 public String Recipient2Line3
        {
			get { return this.recipient2Line3;}
			set { this.recipient2Line3= value;}
		 }
		
        [XmlElement("Recipient2Line4")]
		 public String Recipient2Line4
        {
			get { return this.recipient2Line4;}
			set { this.recipient2Line4= value;}
		 }
		
        [XmlElement("Recipient2Line5")]
		 public String Recipient2Line5
        {
			get { return this.recipient2Line5;}
			set { this.recipient2Line5= value;}
		 }
		
        [XmlElement("PostAccountNo")]
		 public String PostAccountNo
        {
			get { return this.postAccountNo;}
			set { this.postAccountNo= value;}
		 }
		
        [XmlElement("InternalUserNo")]
		 public String InternalUserNo
        {
			get { return this.internalUserNo;}
			set { this.internalUserNo= value;}
		 }
		
        [XmlElement("ESRTitle")]
		 public String ESRTitle
        {
			get { return this.esrTitle;}
			set { this.esrTitle= value;}
		 }
		
        [XmlElement("ESRText")]
		 public String ESRText
        {
			get { return this.esrText;}
			set { this.esrText= value;}
		 }

        /// <summary>
        /// The offsets are plain integers with no range check here. They default to 0 when absent,
        /// and negative values are accepted as given.
        /// </summary>
        [XmlElement("TopOffset")]
        public int TopOffset
        {
            get { return this.topOffset; }
            set { this.topOffset = value; }
        }

        [XmlElement("LeftOffset")]
        public int LeftOffset
        {
            get { return this.leftOffset; }
            set { this.leftOffset = value; }
        }
    }
}
