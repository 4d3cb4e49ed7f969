#pragma warning disable 1591

namespace CyvoNo.DocumentService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.erpvendor.example/connect/2007.00/debi/DocumentTypes")]
    public partial class DocumentComType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string documentCodeField;
        
        private long customerNumberField;
        
        private long numberField;
        
        private long externalDocumentNumberField;
        
        private bool externalDocumentNumberFieldSpecified;
        
        private string referenceField;
        
        private string uniqueReferenceField;
        
        private string textField;
        
        private System.Nullable<System.DateTime> accountReceivableDateField;
        
        private System.Nullable<System.DateTime> generalLedgerDateField;
        
        private bool generalLedgerDateFieldSpecified;
        
        private System.Nullable<System.DateTime> dispositionDateField;
        
        private bool dispositionDateFieldSpecified;
        
        private string currencyField;
        
        private decimal amountField;
        
        private decimal keyAmountField;
        
        private decimal amountOIField;
        
        private bool amountOIFieldSpecified;
        
        private decimal keyAmountOIField;
        
        private bool keyAmountOIFieldSpecified;
        
        private int businessCaseField;
        
        private bool businessCaseFieldSpecified;
        
        private int divisionField;
        
        private bool divisionFieldSpecified;
        
        private int personInChargeField;
        
        private bool personInChargeFieldSpecified;
        
        private int costGroupField;
        
        private bool costGroupFieldSpecified;
        
        private int reminderAreaField;
        
        private bool reminderAreaFieldSpecified;
        
        private int cashManagementGroupField;
        
        private bool cashManagementGroupFieldSpecified;
        
        private string reminderProcedureField;
        
        private long groupNumber1Field;
        
        private bool groupNumber1FieldSpecified;
        
        private long groupNumber2Field;
        
        private bool groupNumber2FieldSpecified;
        
        private long groupNumber3Field;
        
        private bool groupNumber3FieldSpecified;
        
        private string groupCode1Field;
        
        private string groupCode2Field;
        
        private string groupCode3Field;
        
        private int paymentCentreField;
        
        private bool paymentCentreFieldSpecified;
        
        private int paymentOrderProcedureField;
        
        private bool paymentOrderProcedureFieldSpecified;
        
        private string paymentReferenceLineTypeField;
        
        private string paymentReferenceLineField;
        
        private long collectiveAccountField;
        
        private bool collectiveAccountFieldSpecified;
        
        private long collectiveCostCentre1Field;
        
        private bool collectiveCostCentre1FieldSpecified;
        
        private long collectiveCostCentre2Field;
        
        private bool collectiveCostCentre2FieldSpecified;
        
        private long invoiceAddressField;
        
        private bool invoiceAddressFieldSpecified;
        
        private long reminderAddressField;
        
        private bool reminderAddressFieldSpecified;
        
        private int reminderContactField;
        
        private bool reminderContactFieldSpecified;
        
        private bool noTaxField;
        
        private bool noTaxFieldSpecified;
        
        private bool continueOnErrorField;
        
        private bool continueOnErrorFieldSpecified;
        
        private bool taxRecalculationField;
        
        private bool taxRecalculationFieldSpecified;
        
        private string statusIdentificationField;
        
        private AddressDataComType addressDataField;
        
        private LineItemComType[] lineItemField;
        
        private PaymentTermComType paymentTermField;
        
        private NoteDataComType[] noteDataField;
        
        private PaymentDataComType[] paymentDataField;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string DocumentCode {
            get {
                return this.documentCodeField;
            }
            set {
                this.documentCodeField = value;
                this.RaisePropertyChanged("DocumentCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long CustomerNumber {
            get {
                return this.customerNumberField;
            }
            set {
                this.customerNumberField = value;
                this.RaisePropertyChanged("CustomerNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
                this.RaisePropertyChanged("Number");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public long ExternalDocumentNumber {
            get {
                return this.externalDocumentNumberField;
            }
            set {
                this.externalDocumentNumberField = value;
                this.RaisePropertyChanged("ExternalDocumentNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ExternalDocumentNumberSpecified {
            get {
                return this.externalDocumentNumberFieldSpecified;
            }
            set {
                this.externalDocumentNumberFieldSpecified = value;
                this.RaisePropertyChanged("ExternalDocumentNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string Reference {
            get {
                return this.referenceField;
            }
            set {
                this.referenceField = value;
                this.RaisePropertyChanged("Reference");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string UniqueReference {
            get {
                return this.uniqueReferenceField;
            }
            set {
                this.uniqueReferenceField = value;
                this.RaisePropertyChanged("UniqueReference");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
                this.RaisePropertyChanged("Text");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=7)]
        public System.Nullable<System.DateTime> AccountReceivableDate {
            get {
                return this.accountReceivableDateField;
            }
            set {
                this.accountReceivableDateField = value;
                this.RaisePropertyChanged("AccountReceivableDate");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=8)]
        public System.Nullable<System.DateTime> GeneralLedgerDate {
            get {
                return this.generalLedgerDateField;
            }
            set {
                this.generalLedgerDateField = value;
                this.RaisePropertyChanged("GeneralLedgerDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GeneralLedgerDateSpecified {
            get {
                return this.generalLedgerDateFieldSpecified;
            }
            set {
                this.generalLedgerDateFieldSpecified = value;
                this.RaisePropertyChanged("GeneralLedgerDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", IsNullable=true, Order=9)]
        public System.Nullable<System.DateTime> DispositionDate {
            get {
                return this.dispositionDateField;
            }
            set {
                this.dispositionDateField = value;
                this.RaisePropertyChanged("DispositionDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DispositionDateSpecified {
            get {
                return this.dispositionDateFieldSpecified;
            }
            set {
                this.dispositionDateFieldSpecified = value;
                this.RaisePropertyChanged("DispositionDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public decimal Amount {
            get {
                return this.amountField;
            }
            set {
                this.amountField = value;
                this.RaisePropertyChanged("Amount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public decimal KeyAmount {
            get {
                return this.keyAmountField;
            }
            set {
                this.keyAmountField = value;
                this.RaisePropertyChanged("KeyAmount");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public decimal AmountOI {
            get {
                return this.amountOIField;
            }
            set {
                this.amountOIField = value;
                this.RaisePropertyChanged("AmountOI");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AmountOISpecified {
            get {
                return this.amountOIFieldSpecified;
            }
            set {
                this.amountOIFieldSpecified = value;
                this.RaisePropertyChanged("AmountOISpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public decimal KeyAmountOI {
            get {
                return this.keyAmountOIField;
            }
            set {
                this.keyAmountOIField = value;
                this.RaisePropertyChanged("KeyAmountOI");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool KeyAmountOISpecified {
            get {
                return this.keyAmountOIFieldSpecified;
            }
            set {
                this.keyAmountOIFieldSpecified = value;
                this.RaisePropertyChanged("KeyAmountOISpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public int BusinessCase {
            get {
                return this.businessCaseField;
            }
            set {
                this.businessCaseField = value;
                this.RaisePropertyChanged("BusinessCase");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BusinessCaseSpecified {
            get {
                return this.businessCaseFieldSpecified;
            }
            set {
                this.businessCaseFieldSpecified = value;
                this.RaisePropertyChanged("BusinessCaseSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public int Division {
            get {
                return this.divisionField;
            }
            set {
                this.divisionField = value;
                this.RaisePropertyChanged("Division");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DivisionSpecified {
            get {
                return this.divisionFieldSpecified;
            }
            set {
                this.divisionFieldSpecified = value;
                this.RaisePropertyChanged("DivisionSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public int PersonInCharge {
            get {
                return this.personInChargeField;
            }
            set {
                this.personInChargeField = value;
                this.RaisePropertyChanged("PersonInCharge");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PersonInChargeSpecified {
            get {
                return this.personInChargeFieldSpecified;
            }
            set {
                this.personInChargeFieldSpecified = value;
                this.RaisePropertyChanged("PersonInChargeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public int CostGroup {
            get {
                return this.costGroupField;
            }
            set {
                this.costGroupField = value;
                this.RaisePropertyChanged("CostGroup");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CostGroupSpecified {
            get {
                return this.costGroupFieldSpecified;
            }
            set {
                this.costGroupFieldSpecified = value;
                this.RaisePropertyChanged("CostGroupSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public int ReminderArea {
            get {
                return this.reminderAreaField;
            }
            set {
                this.reminderAreaField = value;
                this.RaisePropertyChanged("ReminderArea");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderAreaSpecified {
            get {
                return this.reminderAreaFieldSpecified;
            }
            set {
                this.reminderAreaFieldSpecified = value;
                this.RaisePropertyChanged("ReminderAreaSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public int CashManagementGroup {
            get {
                return this.cashManagementGroupField;
            }
            set {
                this.cashManagementGroupField = value;
                this.RaisePropertyChanged("CashManagementGroup");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CashManagementGroupSpecified {
            get {
                return this.cashManagementGroupFieldSpecified;
            }
            set {
                this.cashManagementGroupFieldSpecified = value;
                this.RaisePropertyChanged("CashManagementGroupSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string ReminderProcedure {
            get {
                return this.reminderProcedureField;
            }
            set {
                this.reminderProcedureField = value;
                this.RaisePropertyChanged("ReminderProcedure");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public long GroupNumber1 {
            get {
                return this.groupNumber1Field;
            }
            set {
                this.groupNumber1Field = value;
                this.RaisePropertyChanged("GroupNumber1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GroupNumber1Specified {
            get {
                return this.groupNumber1FieldSpecified;
            }
            set {
                this.groupNumber1FieldSpecified = value;
                this.RaisePropertyChanged("GroupNumber1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public long GroupNumber2 {
            get {
                return this.groupNumber2Field;
            }
            set {
                this.groupNumber2Field = value;
                this.RaisePropertyChanged("GroupNumber2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GroupNumber2Specified {
            get {
                return this.groupNumber2FieldSpecified;
            }
            set {
                this.groupNumber2FieldSpecified = value;
                this.RaisePropertyChanged("GroupNumber2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=24)]
        public long GroupNumber3 {
            get {
                return this.groupNumber3Field;
            }
            set {
                this.groupNumber3Field = value;
                this.RaisePropertyChanged("GroupNumber3");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GroupNumber3Specified {
            get {
                return this.groupNumber3FieldSpecified;
            }
            set {
                this.groupNumber3FieldSpecified = value;
                this.RaisePropertyChanged("GroupNumber3Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string GroupCode1 {
            get {
                return this.groupCode1Field;
            }
            set {
                this.groupCode1Field = value;
                this.RaisePropertyChanged("GroupCode1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string GroupCode2 {
            get {
                return this.groupCode2Field;
            }
            set {
                this.groupCode2Field = value;
                this.RaisePropertyChanged("GroupCode2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=27)]
        public string GroupCode3 {
            get {
                return this.groupCode3Field;
            }
            set {
                this.groupCode3Field = value;
                this.RaisePropertyChanged("GroupCode3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public int PaymentCentre {
            get {
                return this.paymentCentreField;
            }
            set {
                this.paymentCentreField = value;
                this.RaisePropertyChanged("PaymentCentre");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentCentreSpecified {
            get {
                return this.paymentCentreFieldSpecified;
            }
            set {
                this.paymentCentreFieldSpecified = value;
                this.RaisePropertyChanged("PaymentCentreSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public int PaymentOrderProcedure {
            get {
                return this.paymentOrderProcedureField;
            }
            set {
                this.paymentOrderProcedureField = value;
                this.RaisePropertyChanged("PaymentOrderProcedure");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentOrderProcedureSpecified {
            get {
                return this.paymentOrderProcedureFieldSpecified;
            }
            set {
                this.paymentOrderProcedureFieldSpecified = value;
                this.RaisePropertyChanged("PaymentOrderProcedureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
        public string PaymentReferenceLineType {
            get {
                return this.paymentReferenceLineTypeField;
            }
            set {
                this.paymentReferenceLineTypeField = value;
                this.RaisePropertyChanged("PaymentReferenceLineType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public string PaymentReferenceLine {
            get {
                return this.paymentReferenceLineField;
            }
            set {
                this.paymentReferenceLineField = value;
                this.RaisePropertyChanged("PaymentReferenceLine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
        public long CollectiveAccount {
            get {
                return this.collectiveAccountField;
            }
            set {
                this.collectiveAccountField = value;
                this.RaisePropertyChanged("CollectiveAccount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CollectiveAccountSpecified {
            get {
                return this.collectiveAccountFieldSpecified;
            }
            set {
                this.collectiveAccountFieldSpecified = value;
                this.RaisePropertyChanged("CollectiveAccountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public long CollectiveCostCentre1 {
            get {
                return this.collectiveCostCentre1Field;
            }
            set {
                this.collectiveCostCentre1Field = value;
                this.RaisePropertyChanged("CollectiveCostCentre1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CollectiveCostCentre1Specified {
            get {
                return this.collectiveCostCentre1FieldSpecified;
            }
            set {
                this.collectiveCostCentre1FieldSpecified = value;
                this.RaisePropertyChanged("CollectiveCostCentre1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public long CollectiveCostCentre2 {
            get {
                return this.collectiveCostCentre2Field;
            }
            set {
                this.collectiveCostCentre2Field = value;
                this.RaisePropertyChanged("CollectiveCostCentre2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CollectiveCostCentre2Specified {
            get {
                return this.collectiveCostCentre2FieldSpecified;
            }
            set {
                this.collectiveCostCentre2FieldSpecified = value;
                this.RaisePropertyChanged("CollectiveCostCentre2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public long InvoiceAddress {
            get {
                return this.invoiceAddressField;
            }
            set {
                this.invoiceAddressField = value;
                this.RaisePropertyChanged("InvoiceAddress");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoiceAddressSpecified {
            get {
                return this.invoiceAddressFieldSpecified;
            }
            set {
                this.invoiceAddressFieldSpecified = value;
                this.RaisePropertyChanged("InvoiceAddressSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public long ReminderAddress {
            get {
                return this.reminderAddressField;
            }
            set {
                this.reminderAddressField = value;
                this.RaisePropertyChanged("ReminderAddress");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderAddressSpecified {
            get {
                return this.reminderAddressFieldSpecified;
            }
            set {
                this.reminderAddressFieldSpecified = value;
                this.RaisePropertyChanged("ReminderAddressSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
        public int ReminderContact {
            get {
                return this.reminderContactField;
            }
            set {
                this.reminderContactField = value;
                this.RaisePropertyChanged("ReminderContact");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderContactSpecified {
            get {
                return this.reminderContactFieldSpecified;
            }
            set {
                this.reminderContactFieldSpecified = value;
                this.RaisePropertyChanged("ReminderContactSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
        public bool NoTax {
            get {
                return this.noTaxField;
            }
            set {
                this.noTaxField = value;
                this.RaisePropertyChanged("NoTax");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NoTaxSpecified {
            get {
                return this.noTaxFieldSpecified;
            }
            set {
                this.noTaxFieldSpecified = value;
                this.RaisePropertyChanged("NoTaxSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
        public bool ContinueOnError {
            get {
                return this.continueOnErrorField;
            }
            set {
                this.continueOnErrorField = value;
                this.RaisePropertyChanged("ContinueOnError");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ContinueOnErrorSpecified {
            get {
                return this.continueOnErrorFieldSpecified;
            }
            set {
                this.continueOnErrorFieldSpecified = value;
                this.RaisePropertyChanged("ContinueOnErrorSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
        public bool TaxRecalculation {
            get {
                return this.taxRecalculationField;
            }
            set {
                this.taxRecalculationField = value;
                this.RaisePropertyChanged("TaxRecalculation");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxRecalculationSpecified {
            get {
                return this.taxRecalculationFieldSpecified;
            }
            set {
                this.taxRecalculationFieldSpecified = value;
                this.RaisePropertyChanged("TaxRecalculationSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string StatusIdentification {
            get {
                return this.statusIdentificationField;
            }
            set {
                this.statusIdentificationField = value;
                this.RaisePropertyChanged("StatusIdentification");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public AddressDataComType AddressData {
            get {
                return this.addressDataField;
            }
            set {
                this.addressDataField = value;
                this.RaisePropertyChanged("AddressData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("LineItem", Order=43)]
        public LineItemComType[] LineItem {
            get {
                return this.lineItemField;
            }
            set {
                this.lineItemField = value;
                this.RaisePropertyChanged("LineItem");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public PaymentTermComType PaymentTerm {
            get {
                return this.paymentTermField;
            }
            set {
                this.paymentTermField = value;
                this.RaisePropertyChanged("PaymentTerm");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NoteData", Order=45)]
        public NoteDataComType[] NoteData {
            get {
                return this.noteDataField;
            }
            set {
                this.noteDataField = value;
                this.RaisePropertyChanged("NoteData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentData", Order=46)]
        public PaymentDataComType[] PaymentData {
            get {
                return this.paymentDataField;
            }
            set {
                this.paymentDataField = value;
                this.RaisePropertyChanged("PaymentData");
            }
        }
        
        [System.Xml.Serialization.XmlAttributeAttribute()]
        public string mode {
            get {
                return this.modeField;
            }
            set {
                this.modeField = value;
                this.RaisePropertyChanged("mode");
            }
        }
        
        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
#pragma warning restore 1591
