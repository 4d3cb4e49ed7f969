namespace CyvoNo.PaymentService {
    using System.Xml.Serialization;
    using System;
    using System.Xml.Schema;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public enum LevelType {
        
        Information,
        
        Warning,
        
        Error,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.4084.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
    public enum OperationType {
        
        FIRST,
        
        PRIOR,
        
        NEXT,
        
        LAST,
        
        EQUAL,
        
        GREATER,
        
        LESS,
        
        GREATER_EQUAL,
        
        LESS_EQUAL,
    }
}
