using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
using System.ComponentModel.DataAnnotations;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// CommunicationAddress container
    /// </summary>
    [Ep2XmlItem(NamedOnPropertyLevel = true)]
    // External, required according to table
    // CommunicationAddr -> CommunicationAddress
    public class CommunicationAddress : Ep2Container
    {
        #region Properties

        /// <summary>
        /// Host addess argument
        /// </summary>
        [StringLength(64)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "InternetAddr")]
        public string InternetAddress { get; set; }

        /// <summary>
        /// Host port argument (1-65535)
        /// </summary>
        [Range(1, 65535)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "InternetPortNo")]
        public int InternetPort { get; set; }
        #endregion Properties
    }
}
