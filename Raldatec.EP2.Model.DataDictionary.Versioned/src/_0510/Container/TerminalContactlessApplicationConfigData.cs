using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0510.Container
{
    /// <summary>
    /// tcacd
    /// Terminal contactless application configuration data.
    /// </summary>
    [Ep2XmlItem(Name = "tcacd")]
    public class TerminalContactlessApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// AcqTCDOL
        /// Acquirer TCDOL, for Common Core Definitions (CCD) it shall be set to the fixed value ‘9F2101’.
        /// </summary>
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// AID
        /// The AID of the contactless application of the terminal.
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// AppPANPrtL
        /// Number of digits to the left that shall be printed at an attended receipt (unmasked), e.g. ‘6’ will print 2 + 6 digits, max 12 digits for the PAN.If PAN is shorter than 16 digits ‘0’ shall be used. When printing both applicationPanPrintingFormatLeft, applicationPanPrintingFormatRight and panTruncationFlag is non zero padding (Fx) shall be used as well. For details please see 7.3.14.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        /// <summary>
        /// AppPANPrtR
        /// Number of digits to the right that shall be printed at an attended receipt (unmasked), e.g. ‘4’ will print 4 digits. If PAN is shorter than 16 digits ‘0’ shall be used. When printing both applicationPanPrintingFormatLeft, applicationPanPrintingFormatRight and panTruncationFlag is non zero padding (Fx) shall be used as well. For details please see 7.3.14.
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        /// <summary>
        /// AppSelInd
        /// Application selection indicator (priority indicator).0: Normal usage 1: Try to deselect application (Configuration errors or TAC/IAC match during TA0)
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        /// <summary>
        /// TrxFctBits
        /// For each transaction type (byte 2 in trxType) indicates the supported functionality.Each bit represents a supported transaction flow. If more transaction types are added in the future this bitmap needs to be extended ‘byte 1’, ‘byte 2’ etc. See more details in section 7.4.
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// BrandDom
        /// Information related to domestic usage of the card with this particular AID.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Brand
        /// Brand name and local number of the contactless application. For Common Core Definitions (CCD) it shall be set to ‘CONTACTLESS’.
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// ContactlessChipInitData
        /// Contactless chip Initialization Request.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public ContactlessChipInitData ContactlessChipInitData { get; set; }

        /// <summary>
        /// ContactlessMagstripeInitData
        /// Contactless MagStripe Initialization Request.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        public ContactlessMagstripeInitData ContactlessMagstripeInitData { get; set; }

        /// <summary>
        /// CntryRestFlag
        /// Flag defining if the RIDs at the terminal is valid only for the terminal’s country or also internationally. Note that this condition is applicable to terminals with KEH v4.35 / TERA v7.2 or later.
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }        

        /// <summary>
        /// DefTrxCurrC
        /// Default transaction currency code default for the contactless application of the terminal.
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }        

        /// <summary>
        /// MctCC
        /// Terminal Merchant Category Code (MCC).
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// PANTrunc
        /// Defines which part of unmasked PAN that shall be printed on an attended receipt when contactless card is used. Note that this condition is applicable to terminals with KEH v4.35 / TERA v7.2 or later.0: None1: First part of PAN 2: Last part of PAN 3: All of PAN.
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        /// <summary>
        /// CurrData
        /// Currency code configuration list
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// DefAuthAmtCurr
        /// Default authorisation amount configuration per supported currency.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        /// <summary>
        /// TrxRng
        /// Transaction range configuration per currency.
        /// </summary>
        [ValidateEp2Container]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// TrmCtlessTrxQual
        /// Terminal contactless transaction qualifiers. Nothing (blank) if Terminal Contactless Transaction Qualifiers data (see 7.3.18) shall not be used.
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQual")]
        public byte[] TerminalContactlessTrxQualifiers { get; set; }

        /// <summary>
        /// TCC
        /// Transaction category Code (TCC):Controls the mapping between POS domestic TCCs (T/C) and the KERNEL TCCs (T). Non-exact TCC mapping shall lead to notFound result and a further processing within the terminal. Note: KERNEL TCCs are specified in Book 4 and the KERNEL configuration. For more information see section 7.3.
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }
    }
}
