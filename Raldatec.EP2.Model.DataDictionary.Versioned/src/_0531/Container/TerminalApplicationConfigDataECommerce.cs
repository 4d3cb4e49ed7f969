using System;
using System.Collections.Generic;
using System.Linq;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;

namespace Raldatec.EP2.Model.DataDictionary.Versioned._0531.Container
{
    [Ep2XmlItem(Name = "tacd")]
    public class TerminalApplicationConfigDataECommerce : Common.Ep2Container
    {

        /// <summary>
        /// <b>Tag:</b> 
        /// AcqTCDOL
        /// <br/>
        /// <b>Type:</b> 
        /// ASCII, any defined value is allowed
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 128 Byte
        /// <br/>
        /// M (Create Transaction: O (“Create Transaction”) for ECM)
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// Tag list to be used for acquirer transactions certificate (TC) calculation
        /// </summary>

        [System.ComponentModel.DataAnnotations.MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// AppConfVersion
        /// <br/>
        /// <b>Type:</b> 
        /// 0 - N11, 1 - 11
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 11 Byte
        /// <br/>
        /// O
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// Version number of the application library in the terminal.
        /// <br/>
        /// Example: ‘0000000107’ for version 1.07
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0d, 999999999999d)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// AID
        /// <br/>
        /// <b>Type:</b> 
        /// ANS
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 16 Byte
        /// <br/>
        /// M
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// Application identifier of the supported product
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// TrxFctBits
        /// <br/>
        /// <b>Type:</b> 
        /// B
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 2 Byte
        /// <br/>
        /// M
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// Allows additional differentiation between transaction types, independent 
        /// of the values of the Brand and Transaction Category Code ( 9C ). The first 
        /// byte has been predefined for most transaction function, each of which 
        /// corresponds to a unique value of Authorisation Request Code ( 8A ) in request messages.
        /// <br/>
        /// If none of the byte values associated with bits b1 to b7 is configured for a 
        /// transaction type, the byte must be assumed unset. In this case the 
        /// only remaining possibility is for it to have the value 00, because b8 must be unset.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// BrandDom
        /// <br/>
        /// <b>Type:</b> 
        /// UTF-8. 
        /// <br/>
        /// Only ISO8859-1, i.e. Unicode code points 0x0000 to 0x00FF, are allowed for the display name.
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 16 Byte
        /// <br/>
        /// O
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// Brand name for the domestic product which the terminal must use. If Brand tag 
        /// is not present the BrandDom will be considered also as the Brand.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        [System.ComponentModel.DataAnnotations.RegularExpression(
            @"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// Brand
        /// <br/>
        /// <b>Type:</b> 
        /// UTF -8. 
        /// <br/>
        /// Only ISO8859-1, i.e. Unicode code points 0x0000 to 0x00FF, are allowed for the display name.
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 16 Byte
        /// <br/>
        /// M
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// Brand name which the terminal must use.
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(16)]
        [System.ComponentModel.DataAnnotations.RegularExpression(
            @"^[\u0000-\u007E|\u00A0-\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// DefTrxCurrC
        /// <br/>
        /// <b>Type:</b> 
        /// N3
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 2 Byte
        /// <br/>
        /// M
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// Default transaction currency (number from ISO 4217)
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// EComChallengeFlag
        /// <br/>
        /// <b>Type:</b> 
        /// N1
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 1 Byte
        /// <br/>
        /// O
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// If set to 1, restricted verification methods must be challenged during 
        /// e-commerce transactions.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 9)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EComChallengeFlag")]
        public short? ECommerceChallengeFlag { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// EComChallengeLifeTime
        /// <br/>
        /// <b>Type:</b> 
        /// N4
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 2 Byte
        /// <br/>
        /// O
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// The number of minutes during which the terminal is expected to maintain 
        /// e-commerce cryptograms generated by the ICC application in non-volatile 
        /// cache. Presence of this tag indicates that transaction log entries must be 
        /// normal records, even if e-commerce transactions are configured to be 
        /// online-only. For example, authorised e-commerce refund transactions must 
        /// appear in the first GENERATE AC sub-file. Transactions of which the cache 
        /// entry has expired must be considered incomplete in an e-commerce context.
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "EComChallengeLifeTime")]
        public short? ECommerceChallengeLifeTime { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// MctCC
        /// <br/>
        /// <b>Type:</b> 
        /// N4
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 2 Byte
        /// <br/>
        /// O
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// Merchant Category Code (0 to 9999)
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// PANVerMeth
        /// <br/>
        /// <b>Type:</b> 
        /// N1
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 1 Byte
        /// <br/>
        /// O
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// PAN verification method service code:
        /// <br/>
        /// 0: Use Service Code ( 5F30 ), if present, to     determine the verification      method.
        /// <br/>
        /// 1: Perform MODULO 10 CHECK
        /// </summary>
        [System.ComponentModel.DataAnnotations.Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any)]
        [Ep2XmlItem(Name = "PANVerMeth")]
        public short? PanVerificationMethod { get; set; }

        /// <summary>
        /// 
        /// Tag: SetCurrC, Each of the following sets of transaction currencies, referred to as “supported transaction”, that are not applicable for domestic transactions
        /// currency configurations”, represents a subset of the transaction currencies for which transaction currency data (see        “Transaction Currency Data”        
        /// on page        259       ) has been configured for the IFD. All currency codes in a set must be mutually distinct, and
        /// each set must apply to a distinct subset of the transaction types supported by the Brand. For each
        /// transaction type, if no other isolated transaction currency configuration applies, the terminal must
        /// use the configuration with the least restrictive transaction currency data.The numeric curr CurrData structure:
        /// Tag: CurrData
        /// Type: CONSTR
        /// Length: n/a
        /// O
        /// N/A
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        [ValidateEp2Container]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Tag: SetDfAuthAmt, Each of the following default authorisation amount (DEFAULT_AUTH_AMNT) configurations defines a default amount of money, expressed in the 
        /// numeric currency indicated by the Code subtag, and a list of transaction types.The curr DefAuthAmtCurr structure:
        /// Tag: DefAuthAmtCurr
        /// Type: CONSTR
        /// Length: n/a
        /// C
        /// Present if list of default
        /// authorisation amounts is not
        /// empty.
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetDfAuthAmt", ListItemXmlName = "DefAuthAmtCurr")]
        [ValidateEp2Container]
        public List<DefaultAuthorisationAmount> DefaultAuthorisationAmounts { get; set; }

        /// <summary>
        /// 
        /// Tag: SetTrmFL, Each of the following terminal floor limit (TERMINAL_FLOOR_LIMIT) configurations defines an amount of money, expressed in the numeric
        /// currency indicated by the Code subtag, and a list of transaction types. The
        /// curr TrmFLCurr structure:
        /// Tag: TrmFLCurr
        /// Type: CONSTR
        /// Length: n/a
        /// M
        /// N/A
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmFL", ListItemXmlName = "TrmFLCurr")]
        [ValidateEp2Container]
        public List<TerminalFloorLimit> TerminalFloorLimits { get; set; }

        /// <summary>
        /// 
        /// Tag: SetTrxAmtRng, The transaction amount ranges configurations correspond to the following restricted transaction types.The
        /// transaction amount range configuration is specified with a list of transaction types
        /// and an amount range where Min smaller or equal Max. Different transaction types may refer to the
        /// same configuration. Within a configuration, the amount range must apply to the transaction currency
        /// last configured. It is the responsibility of the manufacturer to ensure that configuration items in the
        /// transaction amount range are consistent. There is no maximum limit to the number of amount ranges present.The curr TrxRng structure:
        /// Tag: TrxRng
        /// Type: CONSTR
        /// Length: n/a
        /// O
        /// N/A
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        [ValidateEp2Container]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// <b>Tag:</b> 
        /// TCC
        /// <br/>
        /// <b>Type:</b> 
        /// ANS (accepted values: ‘0’-’9’, ‘A’-’Z’, ‘a’-’z’)
        /// <br/>
        /// <b>Length:</b> 
        /// &lt;= 1 Byte
        /// <br/>
        /// M
        /// <br/>
        /// <b>Meaning: </b>
        /// <br/>
        /// Transaction Category Code:
        /// <br/>
        /// F: Air, Train, Boat
        /// <br/>
        /// G: Auto rental, Roadside assistance
        /// <br/>
        /// H: Hotel, Cruise
        /// <br/>
        /// S: Restaurant Services, Eating Places
        /// <br/>
        /// T: Telephone Services
        /// <br/>
        /// R: Other services
        /// <br/>
        /// All other values: reserved for future use 
        /// </summary>
        [System.ComponentModel.DataAnnotations.MaxLength(1)]
        [System.ComponentModel.DataAnnotations.RegularExpression(
            @"^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Sets nothing, so every reference property stays null after construction, including the
        /// byte arrays, the strings and all four lists. Callers fill the object through the
        /// property setters and must assign the lists before adding items to them. A caller that
        /// skips DefaultTrxCurrencyCode gets 0 rather than a missing value.
        /// </summary>
        public TerminalApplicationConfigDataECommerce()
        {
        }
    }
}
