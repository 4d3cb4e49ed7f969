using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel.DataAnnotations;
using Raldatec.EP2.Model.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Attributes;
using Raldatec.EP2.Model.DataDictionary.Versioned.Common.Enums;
namespace Raldatec.EP2.Model.DataDictionary.Versioned._0700.Container
{
    /// <summary>
    /// Wird vom Terminal zur LSB verwendet, um von dieser bestimmte Parameter 
    /// für eine aktuelle Kontaktloskartenransaktion zu erhalten.
    /// </summary>
    [Ep2XmlItem(Name = "tcacd")]
    public class TerminalContactlessApplicationConfigData : Ep2Container
    {
        /// <summary>
        /// Verwendet vom Kontaktlosleser bei der Generierung von Transaction Certificates für Offline-Chiptransaktionen und für Umbuchungstransaktionen. 
        /// 
        /// Eine bestehende DOL in der Kontaktlos-Chipkarte gibt die für diese DOL nötigen Datenobjekte an.
        /// Die gelisteten Datenelemente dürfen in der LSB-Konfiguration in die Liste AcqTCDOL aufgenommen und an den USB/USP
        /// mit dem HostMessage-Element der CcTerminalContactlessApplicationConfigDataRsp-Antwort übertragen werden.
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 0..128
        /// </summary>
        [MaxLength(128)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AcqTCDOL")]
        public byte[] AcquirerTransactionCertificateDataObjectList { get; set; }

        /// <summary>
        /// USP-Version der LSB-Konfiguration für Kontaktloskarten
        /// Die Versionnummer setzt sich aus Jahr, Monat, Tag und Nummer Kontaktlos-Konfigurationsupdate zusammen.
        /// z.B.2014-02-17 Konfigurationsupdate Nummer 2—> 20140217002.
        /// 
        /// Datenformat: Integer decimal digits
        /// Länge: max 11
        /// </summary>
        [Range(0, 999999999999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppConfVersion")]
        public long? ApplicationConfigurationVersion { get; set; }

        /// <summary>
        /// AID der Kontaktloskarte
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 5..16
        /// </summary>
        [MaxLength(16)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AID")]
        public byte[] Aid { get; set; }

        /// <summary>
        /// Application Label (Kartenname) für das Kartenprodukt. Der Name der Kontaktloskarte kann sich von dem der Kontaktkarte 
        /// unterscheiden.
        /// 
        /// Datenformat: ANS
        /// Länge: max 16
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppLabel")]
        public string ApplicationLabel { get; set; }

        /// <summary>
        /// Anzahl der Stellen (links) aus der PAN, die bei der Ausgabe auf dem Vormerkbeleg oder Bon gedruckt werden dürfen.
        /// 0 bedeutet 6 linke Stellen können gedruckt werden, 
        /// 1 bedeutet 5 linke Stellen können gedruckt werden,
        /// 2 bedeutet 4 linke Stellen können gedruckt werden,
        /// 3 bedeutet 3 linke Stellen können gedruckt werden,
        /// 4 bedeutet 2 linke Stellen können gedruckt werden,
        /// 99 bedeutet 0 linke Stellen können gedruckt werden
        /// 
        /// Datenformat: Integer
        /// Länge: max 2
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANPrtL")]
        public short? ApplicationPanPrintingFormatLeft { get; set; }

        /// <summary>
        /// Anzahl der Stellen (rechts) aus der vollen PAN, die bei der Ausgabe auf dem Vormerkbeleg oder Bon gedruckt werden dürfen.
        /// 0 bedeutet 6 rechte Stellen können gedruckt werden, 
        /// 1 bedeutet 5 rechte Stellen können gedruckt werden,
        /// 2 bedeutet 4 rechte Stellen können gedruckt werden,
        /// 3 bedeutet 3 rechte Stellen können gedruckt werden,
        /// 4 bedeutet 2 rechte Stellen können gedruckt werden,
        /// 99 bedeutet 0 rechte Stellen können gedruckt werden.
        /// 
        /// Datenformat: Integer
        /// Länge: max 2
        /// </summary>
        [Range(0, 99)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPANPrtR")]
        public short? ApplicationPanPrintingFormatRight { get; set; }

        /// <summary>
        /// Application Preferred Name (Kartenname) für das Kartenprodukt. Der Name der Kontaktloskarte kann sich von dem der 
        /// Kontaktkarte unterscheiden.
        /// 
        /// Datenformat: ANS
        /// Länge: max 16
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u024F|\\u0370-\\u04FF|\\u0590-\\u05FF|\\u1E00-\\u1EFF|\\u2000-\\u206F|\\u20A0-\\u20CF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppPrefName")]
        public string ApplicationPreferredName { get; set; }

        /// <summary>
        /// 0 = das Terminal darf kartengestützte Status- oder Sonderfunktionen nicht anzeigen. 
        /// 1 = das Terminal darf kartengestützte Status- oder Sonderfunktionen anzeigen.
        /// 
        /// Default: 0
        /// Datenformat: Boolean
        /// Länge: max 1
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "AppSelInd")]
        public short? ApplicationSelectionIndicator { get; set; }

        /// <summary>
        /// Hex-Bitmap mit Kartenspezifischen Trx-Funktionen
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 0..6
        /// </summary>
        [MaxLength(6)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrxFctBits")]
        public byte[] ApplicationTrxFunctionsBitmap { get; set; }

        /// <summary>
        /// Kurzbezeichnung des Kartenproduktes, mit dem das Terminal auf Trägerkanalnachrichten Auskunft über regionale Akzeptanz
        /// der Kontaktloskarte erhält space-padded
        /// 
        /// Default: duie
        /// Datenformat: ANS
        /// Länge: max 16
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "BrandDom")]
        public string BrandDomestic { get; set; }

        /// <summary>
        /// Kurzbezeichnung des Kartenproduktes, mit dem das Terminal auf Trägerkanalnachrichten Auskunft über regionale Akzeptanz
        /// der Kontaktloskarte erhält space-padded
        /// 
        /// Datenformat: ANS
        /// Länge: max 16
        /// </summary>
        [MaxLength(16)]
        [RegularExpression("^[\\u0000-\\u007E|\\u00A0-\\u00FF]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "Brand")]
        public string Brand { get; set; }

        /// <summary>
        /// CVM List für diese Kontaktlos-Applikation
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 8..252
        /// </summary>
        [MaxLength(252)]
        [Ep2ConditionCode(typeof(WhenMagstripeAndNotKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CVMList")]
        public byte[] CardholderVerificationMethods { get; set; }

        /// <summary>
        /// 0 = Cashback nur Offline möglich
        /// 1 = Cashback darf online verhandelt werden
        /// Datenformat : Boolean
        /// Länge: max 1
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CBOnlineFlag")]
        public short? CashbackOnlineFlag { get; set; }

        /// <summary>
        /// Chip Application Version der Aid, Mandatory, wenn die Applikation "Chip App" der Kontaktloskarte unterstützt. Optional, 
        /// wenn es sich um die "Magnetic Stripe App" der Kontaktloskarte handelt
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 0..2
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessChipAppVersNum")]
        public byte[] ContactlessChipApplicationVersionNumber { get; set; }

        /// <summary>
        /// Kontaktlos - Kombinationsoptionen
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 0..2
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessCombOptions")]
        public byte[] ContactlessCombinationOptions { get; set; }

        /// <summary>
        /// Kontaktlos-KernelKonfiguration
        /// 
        /// Datenformat: Ep2Container inkl ermittelter Deviations, die für gültige Kontaktlosverarbeitung zwingend sind
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(typeof(WhenKernel2), Ep2ConditionCode.Mandatory, Direction.Any)]
        public ContactlessConfigurationOptions ContactlessConfigurationOptions { get; set; }

        /// <summary>
        /// Kontaktlos-KernelKonfiguration
        /// 
        /// Datenformat: Ep2Container inkl ermittelter Deviations, die für gültige Kontaktlosverarbeitung zwingend sind
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        public ContactlessConfigurationOptionsPure ContactlessConfigurationOptionsPure { get; set; }

        /// <summary>
        /// 0 = Issuer Script liegt vor dem Application Generate Cryptogram im Fluss der Transaktionsabwicklung 
        /// 1 = Issuer Script liegt nach dem Application Generate Cryptogram im Fluss der Transaktionsabwicklung
        /// 
        /// Default: 0
        /// Datenformat: Boolean
        /// Länge: max 1
        /// </summary>
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessIssUpdateParam")]
        public byte? ContactlessIssUpdateParameter { get; set; }

        /// <summary>
        /// Kernel ID der Kontaktlos Applikation
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 1..3
        /// </summary>
        [MaxLength(3)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessKnlID")]
        public byte[] ContactlessKernelId { get; set; }

        /// <summary>
        /// Mag Stripe Application Version der Aid, Mandatory, wenn die Applikation "Magnetic Stripe App" der Kontaktloskarte 
        /// unterstützt.
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 2
        /// </summary>
        [MaxLength(2)]
        [Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagAppVersNum")]
        public byte[] ContactlessMagStripeApplicationVersionNumber { get; set; }

        /// <summary>
        /// 0 = die Kontaktlosapplikation verarbeitet den Magnetic Stripe Image Datensatz nur im Payment System Mag Stripe Modus.
        /// 1 = die Kontaktlosapplikation darf im Mag Stripe Mode oder EMV Modus den Magnetic Stripe Datensatz verarbeiten.
        /// 
        /// Datenformat: Boolean
        /// Länge: max 1
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(typeof(WhenMagstripe), Ep2ConditionCode.Mandatory, Direction.Any)]
        [Ep2XmlItem(Name = "CtlessMagStripeIndicator")]
        public short? ContactlessMagStripeIndicator { get; set; }

        /// <summary>
        /// Beschreibt die Dauer im DE 63-TG 2 in 100ms bis TAC.TimeoutRemoval mind. angezeigt wird. Bezieht sich auf den kompletten 
        /// Zeitraum seitens der Kontaktlos-Applikation von der Willkommensanzeige < IN AWARE KERNEL STATE> bis „Zahlung pendent, 
        /// Kontaktloskarte bitte nicht entfernen“ < REQUESTED MESSAGE 11 Remove Card> noch angezeigt werden muss. 
        /// Die LSB definiert für die Kontaktloskarte vom Kartenherausgeber eine Entfernen-Krt-Zeit, die das willkommen-
        /// Remove-card-Zeitintervall zum Kunden beschreibt. Die LSB ermittelt daraus - abhängig von der im Terminal tatsächlich 
        /// von der Willkommensanzeige bis "Entfernen Kartenbild" verstrichenen min Mindestdauer (ohne Zuschläge, Art. A.4.13.1.2.8, 
        /// Pkt.4) – das TAC.TimeoutRemoval-Zeitdelta und weist das Terminal an, im der Kontaktlos-Applikation vorgegebenen Zeitrahmen 
        /// die Willkommensanzeige und die Anzeige Remove-card noch während der TAC-Timeout-Zeit mind. anzuzeigen.
        /// 
        /// Datenformat: Integer
        /// Länge: max 4
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CtlessTORem")]
        public short? ContactlessTimeoutRemoval { get; set; }

        /// <summary>
        /// 0= Trx-Kontrolle vollständig in der LSB
        /// 1= Terminal führt Trx-Kontrolle
        /// 2= LSB führt Trx-Kontrolle
        /// 
        /// Datenformat: Integer
        /// Länge: 1
        /// </summary>
        [Range(0, 2)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "CntryRestFlag")]
        public short? CountryRestrictionFlag { get; set; }

        /// <summary>
        /// Default DDOL für diese Kontaktlos-Applikation
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 4..256
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefDDOL")]
        public byte[] DefaultDynamicDataAuthenticationDataObjectList { get; set; }

        /// <summary>
        /// Default TDOL für diese Kontaktlos-Applikation.
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 0..256
        /// </summary>
        [MaxLength(256)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTDOL")]
        public byte[] DefaultTrxCertificateDataObjectList { get; set; }

        /// <summary>
        /// ISO-numerischer 3-stellen Default-Kontaktlos-Transaktionswährungscode.
        /// 
        /// Datenformat: Integer
        /// Länge: 3
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "DefTrxCurrC")]
        public short DefaultTrxCurrencyCode { get; set; }

        /// <summary>
        /// 0 = Anzeige Notsignatur außerhalb CVM Limit wird nicht angezeigt
        /// 1 = Anzeige Notsignatur außerhalb CVM Limit wird angezeigt
        ///
        /// Datenformat: Boolean
        /// Länge: max 1
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "ForcedSigPrintingLineFlag")]
        public short? ForcedSignaturePrintingLineFlag { get; set; }

        /// <summary>
        /// Random Auswahl für Kontaktlos erlaubt
        /// 
        /// Datenformat: Integer
        /// Länge: 3
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MaxTargPrct")]
        public short? MaxTargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// Merchant Category Code - erforderlich nach Kapitel 8, EMV Payment System specification v1.1
        /// 
        /// Datenformat: Integer
        /// Länge: 4
        /// </summary>
        [Range(0, 9999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "MctCC")]
        public short? MerchantCategoryCode { get; set; }

        /// <summary>
        /// Anweisung an das Terminal, wie das Terminal nach Terminalseite zu den Trägerkanaldaten den Kartentyp Kartenherausgeber 
        /// und die Magnetic Stripe Indicator Information an die LSB übergibt, wenn es sich nicht um eine Kontaktlos-Mag Stripe Karte 
        /// handelt.
        /// 
        /// Datenformat: Integer
        /// Länge: 1
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PANTrunc")]
        public short? PanTruncationFlag { get; set; }

        /// <summary>
        /// 0 = das Terminal darf kein Partielles Approval anbieten
        /// 1 = das Terminal darf Partielles Approval anbieten
        /// 
        /// Datenformat: Boolean
        /// Länge: 1
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PartialApprovalCap")]
        public short? PartialApprovalCapability { get; set; }

        /// <summary>
        /// Indiziert das Terminal, ob das Terminal ausgeführte Transaktionen bei unterschiedenem Kartentyp im Prepaid Feld auf dem 
        /// Beleg anzeigt und im Prepaid Feld auf der Merchant Copy der USP anzeigt.
        /// 
        /// 0 = die Anzeige diese Daten im Beleg und in der Anzeige auf der Merchant Copy unterdrücken.
        /// 1 = eine Anzeige des Karteninhabers im Prepaid Feld P auf dem Kundenbeleg anzeigen.
        /// 2 = eine Anzeige des Terminal Operators im Prepaid Feld M auf der Merchant Copy anzeigen. 
        /// 3 = eine Anzeige des Karteninhabers im Prepaid Feld P auf dem Kundenbeleg anzeigen und eine Anzeige des Terminal Operators im 
        /// Prepaid Feld M auf der Merchant Copy anzeigen.
        /// 
        /// Datenformat: Integer
        /// Länge: 1
        /// </summary>
        [Range(0, 3)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "PrepaidPrinting")]
        public short? PrepaidPrintingFlag { get; set; }

        /// <summary>
        /// Highest card payment type contained in the issuer's discretionary data 
        /// 0 = the terminal clears all indicators reflecting the card product restriction 
        /// 1 = the terminal inserts the product restriction indicators into the outgoing financial message to the host
        /// 
        /// Datenformat: Boolean
        /// Länge: 1
        /// </summary>
        [Range(0, 1)]
        [Ep2ConditionCode(Ep2ConditionCode.TagMandatory, Direction.Out, Deviations.None)]
        [Ep2XmlItem(Name = "ProdRstrctg")]
        public short? ProductRestrictionFlag { get; set; }

        /// <summary>
        /// Cashback-Limit für Offline-Transaktionen. Limit wird für jede über ISO-Währungscode definierte Währung 
        /// angegeben, der das Terminal ausstellt. Es gelten nur Cashback-Limits gleich oder größer 0.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCBAmtRng", ListItemXmlName = "CBRng")]
        public List<CashbackAmountRange> CashbackAmountRanges { get; set; }

        /// <summary>
        /// Liste der unterstützten ISO-Headerwährungscodes, numerisch.
        /// 
        /// Datenformat: Ep2Container
        /// Länge: 3
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetCurrC", ListItemXmlName = "CurrData")]
        public List<CurrencyData> Currencies { get; set; }

        /// <summary>
        /// Von der LSB übergebener Zielwert für die Random-Auswahl für Kontaktlos
        /// 
        /// Datenformat: Integer
        /// Länge: 3
        /// </summary>
        [Range(0, 999)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TargRandom")]
        public short? TargetPercentageForRandomSelection { get; set; }

        /// <summary>
        /// TRM contactless transction limits (ContacLess Transaction Limit, CTL).
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrmCtlessLim", ListItemXmlName = "TrmCtlessLimCurr")]
        public List<TerminalContactlessLimit> TerminalContactlessLimits { get; set; }

        /// <summary>
        /// Liste der currency codes häöt die zugehörigen Thresholds für Random Selection, für die soeben übertragenen Währungen
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetThRandom", ListItemXmlName = "ThCurr")]
        public List<ThresholdRandomSelection> ThresholdRandomSelections { get; set; }

        /// <summary>
        /// Liste der Transaktionsbetragsbereiche, für die eine Kontaktlosabwicklung erlaubt ist.
        /// </summary>
        [ValidateEp2Container]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlEp2ContainerListItem(Name = "SetTrxAmtRng", ListItemXmlName = "TrxRng")]
        public List<TransactionRange> TrxAmountRanges { get; set; }

        /// <summary>
        /// Terminal Action Code Default: das TAC-Default-Bitmapfeld auf der LSB, zur Nutzung im ICC-Kontaktlos-CAP-File. 
        /// Das TERMINAL RISK MANAGEMENT TAC nach EMV Kontaktlos Book C-2, Kernel 2 ist immer gleich "0000000000”
        /// 
        /// Datenformat: Long Variable binary data, with length 5
        /// Länge: 5
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TACDef")]
        public byte[] TerminalActionCodeDefault { get; set; }

        /// <summary>
        /// TAC Denial kontaktlos
        /// 
        /// Datenformat: Long Variable binary data, with length 5
        /// Länge: 5
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TACDen")]
        public byte[] TerminalActionCodeDenial { get; set; }

        /// <summary>
        /// TAC Online kontaktlos
        /// 
        /// Datenformat: Long Variable binary data, with length 5
        /// Länge: 5
        /// </summary>
        [MinLength(5)]
        [MaxLength(5)]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TACOnl")]
        public byte[] TerminalActionCodeOnline { get; set; }

        /// <summary>
        /// Liste der Trx-Qualifiers des Terminals für Cashback
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 0..4
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQualCB")]
        public byte[] TerminalContactlessTrxQualifiersForCashback { get; set; }

        /// <summary>
        /// Liste der Trx-Qualifiers des Terminals für die gesamte Trx.
        /// 
        /// Datenformat: Long Variable binary data, with length < 127
        /// Länge: 0..4
        /// </summary>
        [MaxLength(4)]
        [Ep2ConditionCode(Ep2ConditionCode.Optional, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TrmCtlessTrxQual")]
        public byte[] TerminalContactlessTrxQualifiers { get; set; }

        /// <summary>
        /// TCC
        /// Länge 1
        /// </summary>
        [MaxLength(1)]
        [RegularExpression("^[A-Za-z0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "TCC")]
        public string TransactionCategoryCode { get; set; }

        /// <summary>
        /// Voice Request Phone Number
        /// 
        /// Datenformat : Nn
        /// Länge: max 32
        /// </summary>
        [MaxLength(32)]
        [RegularExpression("^[0-9]*$")]
        [Ep2ConditionCode(Ep2ConditionCode.Mandatory, Direction.Any, Deviations.None)]
        [Ep2XmlItem(Name = "VoicePhone")]
        public string VoiceRequestPhoneNumber { get; set; }

        /// <summary>
        /// A record counts as magnetic-stripe only because
        /// ContactlessMagStripeApplicationVersionNumber is set. An empty array is not null, so it
        /// still counts as magnetic-stripe. No other field, such as ContactlessMagStripeIndicator
        /// or the kernel ID, is looked at.
        /// </summary>
        private static bool IsMagStripe(TerminalContactlessApplicationConfigData configData)
        {
            // Because this test reads the same field that WhenMagstripe marks mandatory, that
            // field is only required when it already has a value. ContactlessMagStripeIndicator is
            // therefore the field that gets enforced once a version number is given.
            return configData.ContactlessMagStripeApplicationVersionNumber != null;
        }

        /// <summary>
        /// Condition used by Ep2ConditionCode through typeof. When it applies, the attributed field
        /// is Mandatory; otherwise that attribute does not require the field.
        /// </summary>
        public class WhenMagstripe : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Any other container type never matches, so a condition put on another class
                // would never make a field mandatory.
                if (!(instance is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                return IsMagStripe((TerminalContactlessApplicationConfigData)instance);
            }
        }

        /// <summary>
        /// Condition for CVMList: it needs both the magnetic-stripe marker and a kernel ID that is
        /// not kernel 2.
        /// </summary>
        public class WhenMagstripeAndNotKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Same type guard as WhenMagstripe; a different container type makes the condition
                // false.
                if (!(instance is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                // The && short-circuits, so IsKernel2 runs on ContactlessKernelId only when the
                // record is magnetic-stripe. This condition makes CVMList mandatory only for
                // magnetic-stripe applications whose kernel ID is not kernel 2. Kernel-2 records
                // get their kernel settings through ContactlessConfigurationOptions instead.
                return IsMagStripe((TerminalContactlessApplicationConfigData)instance) && !((TerminalContactlessApplicationConfigData)instance).ContactlessKernelId.IsKernel2();
            }
        }

        /// <summary>
        /// Condition for ContactlessConfigurationOptions. It depends on the kernel ID alone,
        /// whether or not the record is magnetic-stripe.
        /// </summary>
        public class WhenKernel2 : Ep2ConditionCodeAttribute.IWhen
        {
            public bool DoesApply(Ep2Container instance)
            {
                // Same type guard; a different container type makes the condition false, so
                // ContactlessKernelId is never read.
                if (!(instance is TerminalContactlessApplicationConfigData))
                {
                    return false;
                }

                // IsKernel2 runs on ContactlessKernelId with no null or length check here. This
                // makes ContactlessConfigurationOptions mandatory for kernel-2 applications.
                return ((TerminalContactlessApplicationConfigData)instance).ContactlessKernelId.IsKernel2();
            }
        }
    }
}
