namespace CyvoNo.CustomerService {
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.00/debi/CustomerTypes")]
    public class CustomerComType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private string uniqueReferenceField;
        
        private string codeNameField;
        
        private long customerNumberField;
        
        private string customerIDField;
        
        private int paymentTermNumberField;
        
        private bool paymentTermNumberFieldSpecified;
        
        private long turnoverCustomerField;
        
        private bool turnoverCustomerFieldSpecified;
        
        private int personInChargeField;
        
        private bool personInChargeFieldSpecified;
        
        private bool noTurnoverActiveField;
        
        private bool noTurnoverActiveFieldSpecified;
        
        private string creditLimitTypeField;
        
        private decimal creditLimitAmountField;
        
        private bool creditLimitAmountFieldSpecified;
        
        private bool creditLimitFromTurnoverCustomerField;
        
        private bool creditLimitFromTurnoverCustomerFieldSpecified;
        
        private bool multipleCurrenciesActiveField;
        
        private bool multipleCurrenciesActiveFieldSpecified;
        
        private string defaultCurrencyField;
        
        private string accountProposalTypeField;
        
        private long accountProposalNumberField;
        
        private bool accountProposalNumberFieldSpecified;
        
        private long reminderAddressField;
        
        private bool reminderAddressFieldSpecified;
        
        private int reminderContactField;
        
        private bool reminderContactFieldSpecified;
        
        private string reminderProcedureField;
        
        private int reminderAreaField;
        
        private bool reminderAreaFieldSpecified;
        
        private int reminderTypeField;
        
        private bool reminderTypeFieldSpecified;
        
        private bool reminderDeliveryFlagField;
        
        private bool reminderDeliveryFlagFieldSpecified;
        
        private bool reminderNoReminderField;
        
        private bool reminderNoReminderFieldSpecified;
        
        private bool reminderBlockedField;
        
        private bool reminderBlockedFieldSpecified;
        
        private bool reminderIntervalMinimisedField;
        
        private bool reminderIntervalMinimisedFieldSpecified;
        
        private System.DateTime reminderBlockedUntilField;
        
        private bool reminderBlockedUntilFieldSpecified;
        
        private bool reminderBlockedDeliveryFlagField;
        
        private bool reminderBlockedDeliveryFlagFieldSpecified;
        
        private bool collectiveDebtorField;
        
        private bool collectiveDebtorFieldSpecified;
        
        private System.DateTime inactiveFromField;

        private bool inactiveFromFieldSpecified;
        
        private int taxIDSwitzerlandField;
        
        private bool taxIDSwitzerlandFieldSpecified;
        
        private string taxIDEuropeanUnionField;
        
        private int divisionField;
        
        private bool divisionFieldSpecified;
        
        private int intercompanyField;
        
        private bool intercompanyFieldSpecified;
        
        private int costGroupField;
        
        private bool costGroupFieldSpecified;
        
        private int customerCommissionGroupField;
        
        private bool customerCommissionGroupFieldSpecified;
        
        private int commissionPayer1Field;
        
        private bool commissionPayer1FieldSpecified;
        
        private int commissionPayer2Field;
        
        private bool commissionPayer2FieldSpecified;
        
        private string abcCodeField;
        
        private int cashManagementGroupField;
        
        private bool cashManagementGroupFieldSpecified;
        
        private long groupNumber1Field;
        
        private bool groupNumber1FieldSpecified;
        
        private long groupNumber2Field;
        
        private bool groupNumber2FieldSpecified;
        
        private long groupNumber3Field;
        
        private bool groupNumber3FieldSpecified;
        
        private string groupCode1Field;
        
        private string groupCode2Field;
        
        private string groupCode3Field;
        
        private int outpaymentMethodField;
        
        private bool outpaymentMethodFieldSpecified;
        
        private int debitMethodField;
        
        private bool debitMethodFieldSpecified;
        
        private bool deleteAddressIfPossibleField;
        
        private bool deleteAddressIfPossibleFieldSpecified;
        
        private bool continueOnErrorField;
        
        private bool continueOnErrorFieldSpecified;
        
        private ClassificationElementComType[] classificationElementField;
        
        private NoteDataComType[] noteDataField;
        
        private AddressDataComType[] addressDataField;
        
        private CurrencyDataComType[] currencyDataField;
        
        private OrderProcessingDataComType[] orderProcessingDataField;
        
        private AbaWorXDataComType[] abaWorXDataField;
        
        private AbaShopDataComType[] abaShopDataField;
        
        private AccountProposalComType[] accountProposalField;
        
        private PaymentCentreDataComType[] paymentCentreDataField;
        
        private OverdueDataComType[] overdueDataField;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public string UniqueReference {
            get {
                return this.uniqueReferenceField;
            }
            set {
                this.uniqueReferenceField = value;
                this.RaisePropertyChanged("UniqueReference");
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
        public long CustomerNumber {
            get {
                return this.customerNumberField;
            }
            set {
                this.customerNumberField = value;
                this.RaisePropertyChanged("CustomerNumber");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=3)]
        public string CustomerID {
            get {
                return this.customerIDField;
            }
            set {
                this.customerIDField = value;
                this.RaisePropertyChanged("CustomerID");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=4)]
        public int PaymentTermNumber {
            get {
                return this.paymentTermNumberField;
            }
            set {
                this.paymentTermNumberField = value;
                this.RaisePropertyChanged("PaymentTermNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PaymentTermNumberSpecified {
            get {
                return this.paymentTermNumberFieldSpecified;
            }
            set {
                this.paymentTermNumberFieldSpecified = value;
                this.RaisePropertyChanged("PaymentTermNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public long TurnoverCustomer {
            get {
                return this.turnoverCustomerField;
            }
            set {
                this.turnoverCustomerField = value;
                this.RaisePropertyChanged("TurnoverCustomer");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TurnoverCustomerSpecified {
            get {
                return this.turnoverCustomerFieldSpecified;
            }
            set {
                this.turnoverCustomerFieldSpecified = value;
                this.RaisePropertyChanged("TurnoverCustomerSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public bool NoTurnoverActive {
            get {
                return this.noTurnoverActiveField;
            }
            set {
                this.noTurnoverActiveField = value;
                this.RaisePropertyChanged("NoTurnoverActive");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool NoTurnoverActiveSpecified {
            get {
                return this.noTurnoverActiveFieldSpecified;
            }
            set {
                this.noTurnoverActiveFieldSpecified = value;
                this.RaisePropertyChanged("NoTurnoverActiveSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string CreditLimitType {
            get {
                return this.creditLimitTypeField;
            }
            set {
                this.creditLimitTypeField = value;
                this.RaisePropertyChanged("CreditLimitType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=9)]
        public decimal CreditLimitAmount {
            get {
                return this.creditLimitAmountField;
            }
            set {
                this.creditLimitAmountField = value;
                this.RaisePropertyChanged("CreditLimitAmount");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreditLimitAmountSpecified {
            get {
                return this.creditLimitAmountFieldSpecified;
            }
            set {
                this.creditLimitAmountFieldSpecified = value;
                this.RaisePropertyChanged("CreditLimitAmountSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=10)]
        public bool CreditLimitFromTurnoverCustomer {
            get {
                return this.creditLimitFromTurnoverCustomerField;
            }
            set {
                this.creditLimitFromTurnoverCustomerField = value;
                this.RaisePropertyChanged("CreditLimitFromTurnoverCustomer");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CreditLimitFromTurnoverCustomerSpecified {
            get {
                return this.creditLimitFromTurnoverCustomerFieldSpecified;
            }
            set {
                this.creditLimitFromTurnoverCustomerFieldSpecified = value;
                this.RaisePropertyChanged("CreditLimitFromTurnoverCustomerSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=11)]
        public bool MultipleCurrenciesActive {
            get {
                return this.multipleCurrenciesActiveField;
            }
            set {
                this.multipleCurrenciesActiveField = value;
                this.RaisePropertyChanged("MultipleCurrenciesActive");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool MultipleCurrenciesActiveSpecified {
            get {
                return this.multipleCurrenciesActiveFieldSpecified;
            }
            set {
                this.multipleCurrenciesActiveFieldSpecified = value;
                this.RaisePropertyChanged("MultipleCurrenciesActiveSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=12)]
        public string DefaultCurrency {
            get {
                return this.defaultCurrencyField;
            }
            set {
                this.defaultCurrencyField = value;
                this.RaisePropertyChanged("DefaultCurrency");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=13)]
        public string AccountProposalType {
            get {
                return this.accountProposalTypeField;
            }
            set {
                this.accountProposalTypeField = value;
                this.RaisePropertyChanged("AccountProposalType");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=14)]
        public long AccountProposalNumber {
            get {
                return this.accountProposalNumberField;
            }
            set {
                this.accountProposalNumberField = value;
                this.RaisePropertyChanged("AccountProposalNumber");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool AccountProposalNumberSpecified {
            get {
                return this.accountProposalNumberFieldSpecified;
            }
            set {
                this.accountProposalNumberFieldSpecified = value;
                this.RaisePropertyChanged("AccountProposalNumberSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=15)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=16)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=17)]
        public string ReminderProcedure {
            get {
                return this.reminderProcedureField;
            }
            set {
                this.reminderProcedureField = value;
                this.RaisePropertyChanged("ReminderProcedure");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=18)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=19)]
        public int ReminderType {
            get {
                return this.reminderTypeField;
            }
            set {
                this.reminderTypeField = value;
                this.RaisePropertyChanged("ReminderType");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderTypeSpecified {
            get {
                return this.reminderTypeFieldSpecified;
            }
            set {
                this.reminderTypeFieldSpecified = value;
                this.RaisePropertyChanged("ReminderTypeSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=20)]
        public bool ReminderDeliveryFlag {
            get {
                return this.reminderDeliveryFlagField;
            }
            set {
                this.reminderDeliveryFlagField = value;
                this.RaisePropertyChanged("ReminderDeliveryFlag");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderDeliveryFlagSpecified {
            get {
                return this.reminderDeliveryFlagFieldSpecified;
            }
            set {
                this.reminderDeliveryFlagFieldSpecified = value;
                this.RaisePropertyChanged("ReminderDeliveryFlagSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=21)]
        public bool ReminderNoReminder {
            get {
                return this.reminderNoReminderField;
            }
            set {
                this.reminderNoReminderField = value;
                this.RaisePropertyChanged("ReminderNoReminder");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderNoReminderSpecified {
            get {
                return this.reminderNoReminderFieldSpecified;
            }
            set {
                this.reminderNoReminderFieldSpecified = value;
                this.RaisePropertyChanged("ReminderNoReminderSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=22)]
        public bool ReminderBlocked {
            get {
                return this.reminderBlockedField;
            }
            set {
                this.reminderBlockedField = value;
                this.RaisePropertyChanged("ReminderBlocked");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderBlockedSpecified {
            get {
                return this.reminderBlockedFieldSpecified;
            }
            set {
                this.reminderBlockedFieldSpecified = value;
                this.RaisePropertyChanged("ReminderBlockedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=23)]
        public bool ReminderIntervalMinimised {
            get {
                return this.reminderIntervalMinimisedField;
            }
            set {
                this.reminderIntervalMinimisedField = value;
                this.RaisePropertyChanged("ReminderIntervalMinimised");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderIntervalMinimisedSpecified {
            get {
                return this.reminderIntervalMinimisedFieldSpecified;
            }
            set {
                this.reminderIntervalMinimisedFieldSpecified = value;
                this.RaisePropertyChanged("ReminderIntervalMinimisedSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=24)]
        public System.DateTime ReminderBlockedUntil {
            get {
                return this.reminderBlockedUntilField;
            }
            set {
                this.reminderBlockedUntilField = value;
                this.RaisePropertyChanged("ReminderBlockedUntil");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderBlockedUntilSpecified {
            get {
                return this.reminderBlockedUntilFieldSpecified;
            }
            set {
                this.reminderBlockedUntilFieldSpecified = value;
                this.RaisePropertyChanged("ReminderBlockedUntilSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=25)]
        public bool ReminderBlockedDeliveryFlag {
            get {
                return this.reminderBlockedDeliveryFlagField;
            }
            set {
                this.reminderBlockedDeliveryFlagField = value;
                this.RaisePropertyChanged("ReminderBlockedDeliveryFlag");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool ReminderBlockedDeliveryFlagSpecified {
            get {
                return this.reminderBlockedDeliveryFlagFieldSpecified;
            }
            set {
                this.reminderBlockedDeliveryFlagFieldSpecified = value;
                this.RaisePropertyChanged("ReminderBlockedDeliveryFlagSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=26)]
        public bool CollectiveDebtor {
            get {
                return this.collectiveDebtorField;
            }
            set {
                this.collectiveDebtorField = value;
                this.RaisePropertyChanged("CollectiveDebtor");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CollectiveDebtorSpecified {
            get {
                return this.collectiveDebtorFieldSpecified;
            }
            set {
                this.collectiveDebtorFieldSpecified = value;
                this.RaisePropertyChanged("CollectiveDebtorSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(DataType="date", Order=27)]
        public System.DateTime InactiveFrom {
            get {
                return this.inactiveFromField;
            }
            set {
                this.inactiveFromField = value;
                this.RaisePropertyChanged("InactiveFrom");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool InactiveFromSpecified {
            get {
                return this.inactiveFromFieldSpecified;
            }
            set {
                this.inactiveFromFieldSpecified = value;
                this.RaisePropertyChanged("InactiveFromSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=28)]
        public int TaxIDSwitzerland {
            get {
                return this.taxIDSwitzerlandField;
            }
            set {
                this.taxIDSwitzerlandField = value;
                this.RaisePropertyChanged("TaxIDSwitzerland");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool TaxIDSwitzerlandSpecified {
            get {
                return this.taxIDSwitzerlandFieldSpecified;
            }
            set {
                this.taxIDSwitzerlandFieldSpecified = value;
                this.RaisePropertyChanged("TaxIDSwitzerlandSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=29)]
        public string TaxIDEuropeanUnion {
            get {
                return this.taxIDEuropeanUnionField;
            }
            set {
                this.taxIDEuropeanUnionField = value;
                this.RaisePropertyChanged("TaxIDEuropeanUnion");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=30)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=31)]
        public int Intercompany {
            get {
                return this.intercompanyField;
            }
            set {
                this.intercompanyField = value;
                this.RaisePropertyChanged("Intercompany");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IntercompanySpecified {
            get {
                return this.intercompanyFieldSpecified;
            }
            set {
                this.intercompanyFieldSpecified = value;
                this.RaisePropertyChanged("IntercompanySpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=32)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=33)]
        public int CustomerCommissionGroup {
            get {
                return this.customerCommissionGroupField;
            }
            set {
                this.customerCommissionGroupField = value;
                this.RaisePropertyChanged("CustomerCommissionGroup");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CustomerCommissionGroupSpecified {
            get {
                return this.customerCommissionGroupFieldSpecified;
            }
            set {
                this.customerCommissionGroupFieldSpecified = value;
                this.RaisePropertyChanged("CustomerCommissionGroupSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=34)]
        public int CommissionPayer1 {
            get {
                return this.commissionPayer1Field;
            }
            set {
                this.commissionPayer1Field = value;
                this.RaisePropertyChanged("CommissionPayer1");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CommissionPayer1Specified {
            get {
                return this.commissionPayer1FieldSpecified;
            }
            set {
                this.commissionPayer1FieldSpecified = value;
                this.RaisePropertyChanged("CommissionPayer1Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=35)]
        public int CommissionPayer2 {
            get {
                return this.commissionPayer2Field;
            }
            set {
                this.commissionPayer2Field = value;
                this.RaisePropertyChanged("CommissionPayer2");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool CommissionPayer2Specified {
            get {
                return this.commissionPayer2FieldSpecified;
            }
            set {
                this.commissionPayer2FieldSpecified = value;
                this.RaisePropertyChanged("CommissionPayer2Specified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=36)]
        public string AbcCode {
            get {
                return this.abcCodeField;
            }
            set {
                this.abcCodeField = value;
                this.RaisePropertyChanged("AbcCode");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=37)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=38)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=39)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=40)]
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
        
        [System.Xml.Serialization.XmlElementAttribute(Order=41)]
        public string GroupCode1 {
            get {
                return this.groupCode1Field;
            }
            set {
                this.groupCode1Field = value;
                this.RaisePropertyChanged("GroupCode1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=42)]
        public string GroupCode2 {
            get {
                return this.groupCode2Field;
            }
            set {
                this.groupCode2Field = value;
                this.RaisePropertyChanged("GroupCode2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=43)]
        public string GroupCode3 {
            get {
                return this.groupCode3Field;
            }
            set {
                this.groupCode3Field = value;
                this.RaisePropertyChanged("GroupCode3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=44)]
        public int OutpaymentMethod {
            get {
                return this.outpaymentMethodField;
            }
            set {
                this.outpaymentMethodField = value;
                this.RaisePropertyChanged("OutpaymentMethod");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool OutpaymentMethodSpecified {
            get {
                return this.outpaymentMethodFieldSpecified;
            }
            set {
                this.outpaymentMethodFieldSpecified = value;
                this.RaisePropertyChanged("OutpaymentMethodSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=45)]
        public int DebitMethod {
            get {
                return this.debitMethodField;
            }
            set {
                this.debitMethodField = value;
                this.RaisePropertyChanged("DebitMethod");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DebitMethodSpecified {
            get {
                return this.debitMethodFieldSpecified;
            }
            set {
                this.debitMethodFieldSpecified = value;
                this.RaisePropertyChanged("DebitMethodSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=46)]
        public bool DeleteAddressIfPossible {
            get {
                return this.deleteAddressIfPossibleField;
            }
            set {
                this.deleteAddressIfPossibleField = value;
                this.RaisePropertyChanged("DeleteAddressIfPossible");
            }
        }
        
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool DeleteAddressIfPossibleSpecified {
            get {
                return this.deleteAddressIfPossibleFieldSpecified;
            }
            set {
                this.deleteAddressIfPossibleFieldSpecified = value;
                this.RaisePropertyChanged("DeleteAddressIfPossibleSpecified");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=47)]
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
        
        [System.Xml.Serialization.XmlElementAttribute("ClassificationElement", Order=48)]
        public ClassificationElementComType[] ClassificationElement {
            get {
                return this.classificationElementField;
            }
            set {
                this.classificationElementField = value;
                this.RaisePropertyChanged("ClassificationElement");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("NoteData", Order=49)]
        public NoteDataComType[] NoteData {
            get {
                return this.noteDataField;
            }
            set {
                this.noteDataField = value;
                this.RaisePropertyChanged("NoteData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AddressData", Order=50)]
        public AddressDataComType[] AddressData {
            get {
                return this.addressDataField;
            }
            set {
                this.addressDataField = value;
                this.RaisePropertyChanged("AddressData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("CurrencyData", Order=51)]
        public CurrencyDataComType[] CurrencyData {
            get {
                return this.currencyDataField;
            }
            set {
                this.currencyDataField = value;
                this.RaisePropertyChanged("CurrencyData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OrderProcessingData", Order=52)]
        public OrderProcessingDataComType[] OrderProcessingData {
            get {
                return this.orderProcessingDataField;
            }
            set {
                this.orderProcessingDataField = value;
                this.RaisePropertyChanged("OrderProcessingData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AbaWorXData", Order=53)]
        public AbaWorXDataComType[] AbaWorXData {
            get {
                return this.abaWorXDataField;
            }
            set {
                this.abaWorXDataField = value;
                this.RaisePropertyChanged("AbaWorXData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AbaShopData", Order=54)]
        public AbaShopDataComType[] AbaShopData {
            get {
                return this.abaShopDataField;
            }
            set {
                this.abaShopDataField = value;
                this.RaisePropertyChanged("AbaShopData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("AccountProposal", Order=55)]
        public AccountProposalComType[] AccountProposal {
            get {
                return this.accountProposalField;
            }
            set {
                this.accountProposalField = value;
                this.RaisePropertyChanged("AccountProposal");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("PaymentCentreData", Order=56)]
        public PaymentCentreDataComType[] PaymentCentreData {
            get {
                return this.paymentCentreDataField;
            }
            set {
                this.paymentCentreDataField = value;
                this.RaisePropertyChanged("PaymentCentreData");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("OverdueData", Order=57)]
        public OverdueDataComType[] OverdueData {
            get {
                return this.overdueDataField;
            }
            set {
                this.overdueDataField = value;
                this.RaisePropertyChanged("OverdueData");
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
    public class ClassificationElementComType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private int variantField;
        
        private string designationField;
        
        private long elementField;

        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
        public int Variant {
            get {
                return this.variantField;
            }
            set {
                this.variantField = value;
                this.RaisePropertyChanged("Variant");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=1)]
        public string Designation {
            get {
                return this.designationField;
            }
            set {
                this.designationField = value;
                this.RaisePropertyChanged("Designation");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=2)]
        public long Element {
            get {
                return this.elementField;
            }
            set {
                this.elementField = value;
                this.RaisePropertyChanged("Element");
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
