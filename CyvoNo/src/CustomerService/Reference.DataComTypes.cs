namespace CyvoNo.CustomerService {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/CustomerTypes")]
    public partial class NoteDataComType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int typeField;
        
        private long numberField;
        
        private bool numberFieldSpecified;
        
        private string noteField;
        
        private string designationField;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Type {
            get {
                return this.typeField;
            }
            set {
                this.typeField = value;
                this.RaisePropertyChanged("Type");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public long Number {
            get {
                return this.numberField;
            }
            set {
                this.numberField = value;
                this.RaisePropertyChanged("Number");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NumberSpecified {
            get {
                return this.numberFieldSpecified;
            }
            set {
                this.numberFieldSpecified = value;
                this.RaisePropertyChanged("NumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Note {
            get {
                return this.noteField;
            }
            set {
                this.noteField = value;
                this.RaisePropertyChanged("Note");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string Designation {
            get {
                return this.designationField;
            }
            set {
                this.designationField = value;
                this.RaisePropertyChanged("Designation");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/CustomerTypes")]
    public partial class AddressDataComType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long addressNumberField;
        
        private string codeNameField;
        
        private string nameField;
        
        private string firstNameField;
        
        private string additionalLineField;
        
        private string line1Field;
        
        private string line2Field;
        
        private string line3Field;
        
        private string line4Field;
        
        private string countryField;
        
        private string zIPField;
        
        private string cityField;
        
        private string phone1Field;
        
        private string phone2Field;
        
        private string faxField;
        
        private string mobileField;
        
        private int salutationNumberField;
        
        private bool salutationNumberFieldSpecified;
        
        private string salutationNameField;
        
        private string titleField;
        
        private int industryCodeField;
        
        private bool industryCodeFieldSpecified;
        
        private string textField;
        
        private string websiteField;
        
        private string emailField;
        
        private string languageField;
        
        private System.DateTime freeDateField;
        
        private bool freeDateFieldSpecified;
        
        private string freeField1Field;
        
        private string freeField2Field;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public long AddressNumber {
            get {
                return this.addressNumberField;
            }
            set {
                this.addressNumberField = value;
                this.RaisePropertyChanged("AddressNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string CodeName {
            get {
                return this.codeNameField;
            }
            set {
                this.codeNameField = value;
                this.RaisePropertyChanged("CodeName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string Name {
            get {
                return this.nameField;
            }
            set {
                this.nameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string FirstName {
            get {
                return this.firstNameField;
            }
            set {
                this.firstNameField = value;
                this.RaisePropertyChanged("FirstName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public string AdditionalLine {
            get {
                return this.additionalLineField;
            }
            set {
                this.additionalLineField = value;
                this.RaisePropertyChanged("AdditionalLine");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Line1 {
            get {
                return this.line1Field;
            }
            set {
                this.line1Field = value;
                this.RaisePropertyChanged("Line1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Line2 {
            get {
                return this.line2Field;
            }
            set {
                this.line2Field = value;
                this.RaisePropertyChanged("Line2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Line3 {
            get {
                return this.line3Field;
            }
            set {
                this.line3Field = value;
                this.RaisePropertyChanged("Line3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Line4 {
            get {
                return this.line4Field;
            }
            set {
                this.line4Field = value;
                this.RaisePropertyChanged("Line4");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public string Country {
            get {
                return this.countryField;
            }
            set {
                this.countryField = value;
                this.RaisePropertyChanged("Country");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public string ZIP {
            get {
                return this.zIPField;
            }
            set {
                this.zIPField = value;
                this.RaisePropertyChanged("ZIP");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public string City {
            get {
                return this.cityField;
            }
            set {
                this.cityField = value;
                this.RaisePropertyChanged("City");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string Phone1 {
            get {
                return this.phone1Field;
            }
            set {
                this.phone1Field = value;
                this.RaisePropertyChanged("Phone1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string Phone2 {
            get {
                return this.phone2Field;
            }
            set {
                this.phone2Field = value;
                this.RaisePropertyChanged("Phone2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public string Fax {
            get {
                return this.faxField;
            }
            set {
                this.faxField = value;
                this.RaisePropertyChanged("Fax");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public string Mobile {
            get {
                return this.mobileField;
            }
            set {
                this.mobileField = value;
                this.RaisePropertyChanged("Mobile");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public int SalutationNumber {
            get {
                return this.salutationNumberField;
            }
            set {
                this.salutationNumberField = value;
                this.RaisePropertyChanged("SalutationNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SalutationNumberSpecified {
            get {
                return this.salutationNumberFieldSpecified;
            }
            set {
                this.salutationNumberFieldSpecified = value;
                this.RaisePropertyChanged("SalutationNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string SalutationName {
            get {
                return this.salutationNameField;
            }
            set {
                this.salutationNameField = value;
                this.RaisePropertyChanged("SalutationName");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public string Title {
            get {
                return this.titleField;
            }
            set {
                this.titleField = value;
                this.RaisePropertyChanged("Title");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public int IndustryCode {
            get {
                return this.industryCodeField;
            }
            set {
                this.industryCodeField = value;
                this.RaisePropertyChanged("IndustryCode");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IndustryCodeSpecified {
            get {
                return this.industryCodeFieldSpecified;
            }
            set {
                this.industryCodeFieldSpecified = value;
                this.RaisePropertyChanged("IndustryCodeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public string Text {
            get {
                return this.textField;
            }
            set {
                this.textField = value;
                this.RaisePropertyChanged("Text");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public string Website {
            get {
                return this.websiteField;
            }
            set {
                this.websiteField = value;
                this.RaisePropertyChanged("Website");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public string Email {
            get {
                return this.emailField;
            }
            set {
                this.emailField = value;
                this.RaisePropertyChanged("Email");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public string Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
                this.RaisePropertyChanged("Language");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=24)]
        public System.DateTime FreeDate {
            get {
                return this.freeDateField;
            }
            set {
                this.freeDateField = value;
                this.RaisePropertyChanged("FreeDate");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FreeDateSpecified {
            get {
                return this.freeDateFieldSpecified;
            }
            set {
                this.freeDateFieldSpecified = value;
                this.RaisePropertyChanged("FreeDateSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public string FreeField1 {
            get {
                return this.freeField1Field;
            }
            set {
                this.freeField1Field = value;
                this.RaisePropertyChanged("FreeField1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public string FreeField2 {
            get {
                return this.freeField2Field;
            }
            set {
                this.freeField2Field = value;
                this.RaisePropertyChanged("FreeField2");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/CustomerTypes")]
    public partial class CurrencyDataComType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string currencyField;
        
        private string taxCodeField;
        
        private string currencyRiskField;
        
        private decimal currencyLimitAmountField;
        
        private bool currencyLimitAmountFieldSpecified;
        
        private int paymentOrderESRProcedureField;
        
        private bool paymentOrderESRProcedureFieldSpecified;
        
        private int paymentOrderIPIProcedureField;
        
        private bool paymentOrderIPIProcedureFieldSpecified;
        
        private string standardProcedureField;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string TaxCode {
            get {
                return this.taxCodeField;
            }
            set {
                this.taxCodeField = value;
                this.RaisePropertyChanged("TaxCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public string CurrencyRisk {
            get {
                return this.currencyRiskField;
            }
            set {
                this.currencyRiskField = value;
                this.RaisePropertyChanged("CurrencyRisk");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public decimal CurrencyLimitAmount {
            get {
                return this.currencyLimitAmountField;
            }
            set {
                this.currencyLimitAmountField = value;
                this.RaisePropertyChanged("CurrencyLimitAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CurrencyLimitAmountSpecified {
            get {
                return this.currencyLimitAmountFieldSpecified;
            }
            set {
                this.currencyLimitAmountFieldSpecified = value;
                this.RaisePropertyChanged("CurrencyLimitAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int PaymentOrderESRProcedure {
            get {
                return this.paymentOrderESRProcedureField;
            }
            set {
                this.paymentOrderESRProcedureField = value;
                this.RaisePropertyChanged("PaymentOrderESRProcedure");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentOrderESRProcedureSpecified {
            get {
                return this.paymentOrderESRProcedureFieldSpecified;
            }
            set {
                this.paymentOrderESRProcedureFieldSpecified = value;
                this.RaisePropertyChanged("PaymentOrderESRProcedureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int PaymentOrderIPIProcedure {
            get {
                return this.paymentOrderIPIProcedureField;
            }
            set {
                this.paymentOrderIPIProcedureField = value;
                this.RaisePropertyChanged("PaymentOrderIPIProcedure");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentOrderIPIProcedureSpecified {
            get {
                return this.paymentOrderIPIProcedureFieldSpecified;
            }
            set {
                this.paymentOrderIPIProcedureFieldSpecified = value;
                this.RaisePropertyChanged("PaymentOrderIPIProcedureSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string StandardProcedure {
            get {
                return this.standardProcedureField;
            }
            set {
                this.standardProcedureField = value;
                this.RaisePropertyChanged("StandardProcedure");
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

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/CustomerTypes")]
    public partial class OrderProcessingDataComType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string currencyField;
        
        private int invoiceDocumentField;
        
        private bool invoiceDocumentFieldSpecified;
        
        private int invoiceCopiesField;
        
        private bool invoiceCopiesFieldSpecified;
        
        private int flowNumberField;
        
        private bool flowNumberFieldSpecified;
        
        private decimal minimumAmountField;
        
        private bool minimumAmountFieldSpecified;
        
        private int table7Field;
        
        private bool table7FieldSpecified;
        
        private int table9Field;
        
        private bool table9FieldSpecified;
        
        private int table10Field;
        
        private bool table10FieldSpecified;
        
        private int table18Field;
        
        private bool table18FieldSpecified;
        
        private int table19Field;
        
        private bool table19FieldSpecified;
        
        private int table20Field;
        
        private bool table20FieldSpecified;
        
        private int table21Field;
        
        private bool table21FieldSpecified;
        
        private int conditionGroupCustomerField;
        
        private bool conditionGroupCustomerFieldSpecified;
        
        private int fixedPriceNumberArticleField;
        
        private bool fixedPriceNumberArticleFieldSpecified;
        
        private int fixedPriceNumberServiceField;
        
        private bool fixedPriceNumberServiceFieldSpecified;
        
        private int table33Field;
        
        private bool table33FieldSpecified;
        
        private int table32Field;
        
        private bool table32FieldSpecified;
        
        private int table34Field;
        
        private bool table34FieldSpecified;
        
        private bool discountAllowedField;
        
        private bool discountAllowedFieldSpecified;
        
        private bool graduatedConditionAllowedField;
        
        private bool graduatedConditionAllowedFieldSpecified;
        
        private bool promotionConditionAllowedField;
        
        private bool promotionConditionAllowedFieldSpecified;
        
        private bool specialConditionAllowedField;
        
        private bool specialConditionAllowedFieldSpecified;
        
        private bool backlogAllowedField;
        
        private bool backlogAllowedFieldSpecified;
        
        private bool takeOverTaxFromProductDataField;
        
        private bool takeOverTaxFromProductDataFieldSpecified;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string Currency {
            get {
                return this.currencyField;
            }
            set {
                this.currencyField = value;
                this.RaisePropertyChanged("Currency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public int InvoiceDocument {
            get {
                return this.invoiceDocumentField;
            }
            set {
                this.invoiceDocumentField = value;
                this.RaisePropertyChanged("InvoiceDocument");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoiceDocumentSpecified {
            get {
                return this.invoiceDocumentFieldSpecified;
            }
            set {
                this.invoiceDocumentFieldSpecified = value;
                this.RaisePropertyChanged("InvoiceDocumentSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public int InvoiceCopies {
            get {
                return this.invoiceCopiesField;
            }
            set {
                this.invoiceCopiesField = value;
                this.RaisePropertyChanged("InvoiceCopies");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InvoiceCopiesSpecified {
            get {
                return this.invoiceCopiesFieldSpecified;
            }
            set {
                this.invoiceCopiesFieldSpecified = value;
                this.RaisePropertyChanged("InvoiceCopiesSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public int FlowNumber {
            get {
                return this.flowNumberField;
            }
            set {
                this.flowNumberField = value;
                this.RaisePropertyChanged("FlowNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FlowNumberSpecified {
            get {
                return this.flowNumberFieldSpecified;
            }
            set {
                this.flowNumberFieldSpecified = value;
                this.RaisePropertyChanged("FlowNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public decimal MinimumAmount {
            get {
                return this.minimumAmountField;
            }
            set {
                this.minimumAmountField = value;
                this.RaisePropertyChanged("MinimumAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MinimumAmountSpecified {
            get {
                return this.minimumAmountFieldSpecified;
            }
            set {
                this.minimumAmountFieldSpecified = value;
                this.RaisePropertyChanged("MinimumAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public int Table7 {
            get {
                return this.table7Field;
            }
            set {
                this.table7Field = value;
                this.RaisePropertyChanged("Table7");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table7Specified {
            get {
                return this.table7FieldSpecified;
            }
            set {
                this.table7FieldSpecified = value;
                this.RaisePropertyChanged("Table7Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public int Table9 {
            get {
                return this.table9Field;
            }
            set {
                this.table9Field = value;
                this.RaisePropertyChanged("Table9");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table9Specified {
            get {
                return this.table9FieldSpecified;
            }
            set {
                this.table9FieldSpecified = value;
                this.RaisePropertyChanged("Table9Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public int Table10 {
            get {
                return this.table10Field;
            }
            set {
                this.table10Field = value;
                this.RaisePropertyChanged("Table10");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table10Specified {
            get {
                return this.table10FieldSpecified;
            }
            set {
                this.table10FieldSpecified = value;
                this.RaisePropertyChanged("Table10Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public int Table18 {
            get {
                return this.table18Field;
            }
            set {
                this.table18Field = value;
                this.RaisePropertyChanged("Table18");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table18Specified {
            get {
                return this.table18FieldSpecified;
            }
            set {
                this.table18FieldSpecified = value;
                this.RaisePropertyChanged("Table18Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public int Table19 {
            get {
                return this.table19Field;
            }
            set {
                this.table19Field = value;
                this.RaisePropertyChanged("Table19");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table19Specified {
            get {
                return this.table19FieldSpecified;
            }
            set {
                this.table19FieldSpecified = value;
                this.RaisePropertyChanged("Table19Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public int Table20 {
            get {
                return this.table20Field;
            }
            set {
                this.table20Field = value;
                this.RaisePropertyChanged("Table20");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table20Specified {
            get {
                return this.table20FieldSpecified;
            }
            set {
                this.table20FieldSpecified = value;
                this.RaisePropertyChanged("Table20Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public int Table21 {
            get {
                return this.table21Field;
            }
            set {
                this.table21Field = value;
                this.RaisePropertyChanged("Table21");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table21Specified {
            get {
                return this.table21FieldSpecified;
            }
            set {
                this.table21FieldSpecified = value;
                this.RaisePropertyChanged("Table21Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public int ConditionGroupCustomer {
            get {
                return this.conditionGroupCustomerField;
            }
            set {
                this.conditionGroupCustomerField = value;
                this.RaisePropertyChanged("ConditionGroupCustomer");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ConditionGroupCustomerSpecified {
            get {
                return this.conditionGroupCustomerFieldSpecified;
            }
            set {
                this.conditionGroupCustomerFieldSpecified = value;
                this.RaisePropertyChanged("ConditionGroupCustomerSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public int FixedPriceNumberArticle {
            get {
                return this.fixedPriceNumberArticleField;
            }
            set {
                this.fixedPriceNumberArticleField = value;
                this.RaisePropertyChanged("FixedPriceNumberArticle");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FixedPriceNumberArticleSpecified {
            get {
                return this.fixedPriceNumberArticleFieldSpecified;
            }
            set {
                this.fixedPriceNumberArticleFieldSpecified = value;
                this.RaisePropertyChanged("FixedPriceNumberArticleSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public int FixedPriceNumberService {
            get {
                return this.fixedPriceNumberServiceField;
            }
            set {
                this.fixedPriceNumberServiceField = value;
                this.RaisePropertyChanged("FixedPriceNumberService");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool FixedPriceNumberServiceSpecified {
            get {
                return this.fixedPriceNumberServiceFieldSpecified;
            }
            set {
                this.fixedPriceNumberServiceFieldSpecified = value;
                this.RaisePropertyChanged("FixedPriceNumberServiceSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
        public int Table33 {
            get {
                return this.table33Field;
            }
            set {
                this.table33Field = value;
                this.RaisePropertyChanged("Table33");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table33Specified {
            get {
                return this.table33FieldSpecified;
            }
            set {
                this.table33FieldSpecified = value;
                this.RaisePropertyChanged("Table33Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
        public int Table32 {
            get {
                return this.table32Field;
            }
            set {
                this.table32Field = value;
                this.RaisePropertyChanged("Table32");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table32Specified {
            get {
                return this.table32FieldSpecified;
            }
            set {
                this.table32FieldSpecified = value;
                this.RaisePropertyChanged("Table32Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public int Table34 {
            get {
                return this.table34Field;
            }
            set {
                this.table34Field = value;
                this.RaisePropertyChanged("Table34");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool Table34Specified {
            get {
                return this.table34FieldSpecified;
            }
            set {
                this.table34FieldSpecified = value;
                this.RaisePropertyChanged("Table34Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
        public bool DiscountAllowed {
            get {
                return this.discountAllowedField;
            }
            set {
                this.discountAllowedField = value;
                this.RaisePropertyChanged("DiscountAllowed");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DiscountAllowedSpecified {
            get {
                return this.discountAllowedFieldSpecified;
            }
            set {
                this.discountAllowedFieldSpecified = value;
                this.RaisePropertyChanged("DiscountAllowedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public bool GraduatedConditionAllowed {
            get {
                return this.graduatedConditionAllowedField;
            }
            set {
                this.graduatedConditionAllowedField = value;
                this.RaisePropertyChanged("GraduatedConditionAllowed");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool GraduatedConditionAllowedSpecified {
            get {
                return this.graduatedConditionAllowedFieldSpecified;
            }
            set {
                this.graduatedConditionAllowedFieldSpecified = value;
                this.RaisePropertyChanged("GraduatedConditionAllowedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public bool PromotionConditionAllowed {
            get {
                return this.promotionConditionAllowedField;
            }
            set {
                this.promotionConditionAllowedField = value;
                this.RaisePropertyChanged("PromotionConditionAllowed");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PromotionConditionAllowedSpecified {
            get {
                return this.promotionConditionAllowedFieldSpecified;
            }
            set {
                this.promotionConditionAllowedFieldSpecified = value;
                this.RaisePropertyChanged("PromotionConditionAllowedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public bool SpecialConditionAllowed {
            get {
                return this.specialConditionAllowedField;
            }
            set {
                this.specialConditionAllowedField = value;
                this.RaisePropertyChanged("SpecialConditionAllowed");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool SpecialConditionAllowedSpecified {
            get {
                return this.specialConditionAllowedFieldSpecified;
            }
            set {
                this.specialConditionAllowedFieldSpecified = value;
                this.RaisePropertyChanged("SpecialConditionAllowedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public bool BacklogAllowed {
            get {
                return this.backlogAllowedField;
            }
            set {
                this.backlogAllowedField = value;
                this.RaisePropertyChanged("BacklogAllowed");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool BacklogAllowedSpecified {
            get {
                return this.backlogAllowedFieldSpecified;
            }
            set {
                this.backlogAllowedFieldSpecified = value;
                this.RaisePropertyChanged("BacklogAllowedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public bool TakeOverTaxFromProductData {
            get {
                return this.takeOverTaxFromProductDataField;
            }
            set {
                this.takeOverTaxFromProductDataField = value;
                this.RaisePropertyChanged("TakeOverTaxFromProductData");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TakeOverTaxFromProductDataSpecified {
            get {
                return this.takeOverTaxFromProductDataFieldSpecified;
            }
            set {
                this.takeOverTaxFromProductDataFieldSpecified = value;
                this.RaisePropertyChanged("TakeOverTaxFromProductDataSpecified");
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
