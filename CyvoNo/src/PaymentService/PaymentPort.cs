namespace CyvoNo.PaymentService {
    using System;
    using System.Xml.Serialization;
    using System.CodeDom.Compiler;
    using System.ServiceModel;
    
    
    /// <summary>
    /// Remark: Generated code to handle customer specified faults now uses XmlSerializer by default.  If you would like to use DataContractSerializer please make sure that ENABLE_SVCUTIL_DATACONTRACT_FOR_SOAPFAULTS is defined if you are using SvcUtil.exe from the command line, or that it is defined in the project that contains this reference.  This property is defined within Visual Studio projects.
    /// </summary>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
    [System.ServiceModel.ServiceContractAttribute(Namespace="http://www.abacus.ch/cyvono/debi/Payment", ConfigurationName="PaymentService.PaymentPort")]
    public interface PaymentPort {
        
        // CODEGEN: Generating message contract since the operation login is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="login", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="login", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        loginResponse login(loginRequest request);
        
        // CODEGEN: Generating message contract since the operation logout is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="logout", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="logout", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        logoutResponse logout(logoutRequest request);
        
        // CODEGEN: Generating message contract since the operation ping is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="ping", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="ping", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        pingResponse ping(pingRequest request);
        
        // CODEGEN: Generating message contract since the operation isFinished is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="isFinished", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="isFinished", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        isFinishedResponse isFinished(isFinishedRequest request);
        
        // CODEGEN: Generating message contract since the operation interoperabilityTest is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="interoperabilityTest", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="interoperabilityTest", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        interoperabilityTestResponse interoperabilityTest(interoperabilityTestRequest request);
        
        // CODEGEN: Generating message contract since the operation isAlive is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="isAlive", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="isAlive", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        isAliveResponse isAlive(isAliveRequest request);
        
        // CODEGEN: Generating message contract since the operation insert is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="insert", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="insert", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        insertResponse insert(insertRequest request);
        
        // CODEGEN: Generating message contract since the operation update is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="update", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="update", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        updateResponse update(updateRequest request);
        
        // CODEGEN: Generating message contract since the operation save is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="save", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="save", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        saveResponse save(saveRequest request);
        
        // CODEGEN: Generating message contract since the operation defaultValues is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="defaultValues", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="defaultValues", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        defaultValuesResponse defaultValues(defaultValuesRequest request);
        
        // CODEGEN: Generating message contract since the operation find is neither RPC nor document wrapped.
        [System.ServiceModel.OperationContractAttribute(Action="find", ReplyAction="*")]
        [System.ServiceModel.FaultContractAttribute(typeof(CyvoNoFaultType), Action="find", Name="CyvoNoFault", Namespace="http://www.abacus.ch/cyvono/2007.10/core/CyvoNoTypes")]
        [System.ServiceModel.XmlSerializerFormatAttribute(SupportFaults=true)]
        findResponse find(findRequest request);
    }
}
