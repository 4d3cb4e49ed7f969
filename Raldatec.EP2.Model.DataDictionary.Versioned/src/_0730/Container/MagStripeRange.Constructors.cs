using System;
using System.Collections.Generic;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0730.Container
{
    [Serializable()]
    public partial class MagStripeRange : IEp2Container
    {        
        /// <summary>
        /// Parameterless constructor lets XML serialization and AutoMapper create the range before
        /// filling both stripe members.
        /// </summary>
        public MagStripeRange() {}

        /// <summary>
        /// Initializes a new instance of the <see cref="MagStripeRange"/> class.
        /// </summary>
        public MagStripeRange(MagStripesLWT magStripes1, MagStripesLWT magStripes2)
        {
            // Both ends are stored unchecked; their order is not validated.
            this.MagStripes1 = magStripes1;
            this.MagStripes2 = magStripes2;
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
        /// Excluded from XML and left unset by mapping from the version-neutral form, so it must be
        /// assigned afterwards.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public Ep2Container ParentContainer { get; set; }
    }
}
