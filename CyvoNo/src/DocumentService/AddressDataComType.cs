#pragma warning disable 1591

namespace CyvoNo.DocumentService {
    using System.Xml.Serialization;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.erpvendor.example/connect/2007.00/debi/DocumentTypes")]
    public partial class AddressDataComType : object, System.ComponentModel.INotifyPropertyChanged {
        
        private long numberField;
        
        private bool numberFieldSpecified;
        
        private string codeNameField;
        
        private string nameField;
        
        private string firstNameField;
        
        private string line1Field;
        
        private string line2Field;
        
        private string line3Field;
        
        private string line4Field;
        
        private string line5Field;
        
        private string countryField;
        
        private string zIPField;
        
        private string cityField;
        
        private string languageField;
        
        private string modeField;
        
        [System.Xml.Serialization.XmlElementAttribute(Order=0)]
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
        public string Line1 {
            get {
                return this.line1Field;
            }
            set {
                this.line1Field = value;
                this.RaisePropertyChanged("Line1");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=5)]
        public string Line2 {
            get {
                return this.line2Field;
            }
            set {
                this.line2Field = value;
                this.RaisePropertyChanged("Line2");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=6)]
        public string Line3 {
            get {
                return this.line3Field;
            }
            set {
                this.line3Field = value;
                this.RaisePropertyChanged("Line3");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=7)]
        public string Line4 {
            get {
                return this.line4Field;
            }
            set {
                this.line4Field = value;
                this.RaisePropertyChanged("Line4");
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute(Order=8)]
        public string Line5 {
            get {
                return this.line5Field;
            }
            set {
                this.line5Field = value;
                this.RaisePropertyChanged("Line5");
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
        public string Language {
            get {
                return this.languageField;
            }
            set {
                this.languageField = value;
                this.RaisePropertyChanged("Language");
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
