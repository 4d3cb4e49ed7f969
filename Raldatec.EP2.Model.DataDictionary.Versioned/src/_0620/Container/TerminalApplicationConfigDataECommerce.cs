/*
 * Models one e-commerce terminal application configuration record as a plain property bag with no
 * logic of its own, tagged with the item name "tacd". Every property carries an Ep2 item name and
 * a Mandatory or Optional condition code. Most scalar properties also carry DataAnnotations limits
 * on length, numeric range or allowed characters. Optional numbers are nullable, so an absent
 * value is distinct from zero. The four lists hold nested per-currency containers.
 */
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0620.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigDataECommerce : Ep2Container
    {
        /// <summary>
        /// MaxLength on a byte array limits its element count, so this data object list may hold at
        /// most 128 bytes; a null array passes the check.
        /// </summary>
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// The upper bound of twelve nines allows up to twelve decimal digits, which an int cannot
        /// hold, hence the long; DataAnnotations treats null as in range.
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        [MaxLength(6)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        [MaxLength(16)]
        [RegularExpression(@"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// This non-nullable short defaults to 0, which lies inside the range, so the Range check
        /// alone cannot reveal that it was never set.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        [Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallengeFlag")]
        public short? ECommerceChallengeFlag { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "EComChallengeLifeTime")]
        public short? ECommerceChallengeLifeTime { get; set; }

        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// MaxLength 1 together with the alphanumeric pattern means the code is either empty or a
        /// single letter or digit: "R" passes, while "RA" or "-" fails.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression(@"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }
    }
}
