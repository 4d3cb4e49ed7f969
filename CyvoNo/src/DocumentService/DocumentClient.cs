namespace CyvoNo.DocumentService {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Xml;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.abacus.ch/cyvono/debi/Document", ConfigurationName="DocumentService.DocumentPort")]
    public interface DocumentPort {
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="login", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="login", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        loginResponse login(CyvoNo.DocumentService.loginRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="logout", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="logout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        logoutResponse logout(CyvoNo.DocumentService.logoutRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="ping", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="ping", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        pingResponse ping(CyvoNo.DocumentService.pingRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="isFinished", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="isFinished", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        isFinishedResponse isFinished(CyvoNo.DocumentService.isFinishedRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="interoperabilityTest", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="interoperabilityTest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        interoperabilityTestResponse interoperabilityTest(CyvoNo.DocumentService.interoperabilityTestRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="isAlive", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="isAlive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        isAliveResponse isAlive(CyvoNo.DocumentService.isAliveRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="insert", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        insertResponse insert(CyvoNo.DocumentService.insertRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="update", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        updateResponse update(CyvoNo.DocumentService.updateRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="save", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        saveResponse save(CyvoNo.DocumentService.saveRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="defaultValues", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="defaultValues", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        defaultValuesResponse defaultValues(CyvoNo.DocumentService.defaultValuesRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.DocumentService.CyvoNoFaultType), Action="find", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="find", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        findResponse find(CyvoNo.DocumentService.findRequest request);
    }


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
