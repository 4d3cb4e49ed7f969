using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    /// <summary>
    /// Requests to either perform a language switch, or an Exit from the Application (Refer to Workflow 4 Mag-stripe Language Selection)
    /// </summary>
    [Serializable()]
    public partial class MagneticStripeLanguage : IEp2Container
    {        
        /// <summary>
        /// Parameterless constructor is needed by XML serialization and by AutoMapper, which create
        /// the object before setting members.
        /// </summary>
        public MagneticStripeLanguage() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="MagneticStripeLanguage"/> class.
        /// </summary>
        public MagneticStripeLanguage(MagneticStripeLanguageType magneticStripeLanguageType)
        {
            // No null check; a null type is stored as given.
            this.MagneticStripeLanguageType = magneticStripeLanguageType;
        }
    
        /// <summary>
        /// Gets or sets the m ep2 extensions.
        /// </summary>
        /// <value>
        /// The m ep2 extensions.
        /// </value>
        [System.Xml.Serialization.XmlIgnore()]
        public Dictionary<string, Ep2ExtensionElement> Ep2Extensions { get; set; }

        /// <summary>
        /// Not serialized; the version-neutral mapping ignores this link, so a container mapped
        /// back has no parent until one is set.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Ep2Container ParentContainer { get; set; }
    }
}
