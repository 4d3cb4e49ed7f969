namespace CyvoNo.CustomerService {
    using System.Xml.Serialization;
    using System;
    using System.ServiceModel;
    using System.Xml;
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.abacus.ch/cyvono/debi/Customer", ConfigurationName="CustomerService.CustomerPort")]
    public interface CustomerPort {
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="login", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="login", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        loginResponse login(CyvoNo.CustomerService.loginRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="logout", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="logout", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        logoutResponse logout(CyvoNo.CustomerService.logoutRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="ping", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="ping", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        pingResponse ping(CyvoNo.CustomerService.pingRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="isFinished", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="isFinished", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        isFinishedResponse isFinished(CyvoNo.CustomerService.isFinishedRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="interoperabilityTest", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="interoperabilityTest", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        interoperabilityTestResponse interoperabilityTest(CyvoNo.CustomerService.interoperabilityTestRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="isAlive", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="isAlive", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        isAliveResponse isAlive(CyvoNo.CustomerService.isAliveRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="delete", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="delete", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        deleteResponse delete(CyvoNo.CustomerService.deleteRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="insert", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="insert", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        insertResponse insert(CyvoNo.CustomerService.insertRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="update", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="update", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        updateResponse update(CyvoNo.CustomerService.updateRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="save", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="save", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        saveResponse save(CyvoNo.CustomerService.saveRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="defaultValues", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="defaultValues", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        defaultValuesResponse defaultValues(CyvoNo.CustomerService.defaultValuesRequest request);
        
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNo.CustomerService.CyvoNoFaultType), Action="find", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.OperationContractAttribute(Action="find", ReplyAction="*")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        findResponse find(CyvoNo.CustomerService.findRequest request);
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
