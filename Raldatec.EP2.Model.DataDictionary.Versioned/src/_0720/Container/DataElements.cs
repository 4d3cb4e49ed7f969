namespace Raldatec.EP2.Model.DataDictionary.Versioned._0720.Container
{
    /// <summary>
    /// XML element names of the acquirer configuration and initialisation containers of this version.
    /// </summary>
    public static class DataElements
    {
        public const string AcquirerConfigData = "acd";
        public const string AcquirerContactAddress = "AcqCctAddr";
        public const string AcquirerInitialisationServerData = "aisd";

        public const string AcquirerAuthenticationPublicKey = "AcqAuthPubKey";
        public const string AcquirerAuthenticationServerCommunicationAddress = "CommAddrAcqAuthSrv";
        public const string AcquirerDataSubstitutionPublicKey = "AcqDSubPubKey";
        public const string AcquirerDataSubstitutionServerCommunicationAddress = "CommAddrAcqDSubSrv";
        public const string AcquirerID = "AcqID";
        public const string AcquirerInitialisationInterval = "AcqIniInt";
        public const string AcquirerInitialisationPublicKey = "AcqInitPubKey";
        public const string AcquirerInitialisationServerCommunicationAddress = "CommAddrAcqInitSrv";
        public const string AcquirerInitialisationTime = "AcqIniTime";
        public const string AcquirerName = "AcqName";
        public const string AcquirerPanReceiptKeyDataObjectList = "KeyPANRctDOL";
        public const string AcquirerPanReceiptKeyIdentifier = "KeyPANRctInd";
        public const string AcquirerPanReceiptKeyOnTheTerminal = "KeyPANRctTrm";
        public const string AcquirerTransactionCertificateDataObjectListFollowOn = "AcqTCDOLFollow";
        public const string AcquirerTransactionCertificateDataObjectListReservation = "AcqTCDOLRes";
        public const string AdministrativeRemark = "AdminRem";
        public const string ConfigurationActivationDate = "ConfActivDate";
        public const string DataLastChangeDate = "DataLastChDate";
        public const string DataStatus = "DataStatus";

        public const string City = "City";
        public const string CompanyName = "CompName";
        public const string ContactFamilyName = "CctFamN";
        public const string ContactFirstName = "CctFrstN";
        public const string Country = "Cntry";
        public const string EMail = "EMail";
        public const string FaxNo = "FaxNo";
        public const string PhoneNo = "PhoneNo";
        public const string PostalBox = "PBox";
        public const string PostalCode = "PC";
        public const string StreetName = "StreetName";
        public const string StreetNumber = "StreetNum";
    }
}
