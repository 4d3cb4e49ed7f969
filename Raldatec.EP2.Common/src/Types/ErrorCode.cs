namespace Raldatec.EP2.Common.Types
{
    /// <summary>
    /// ep2 error codes, as carried in the error notification (ErrC) and in Ep2ErrorException.
    /// Names that carry a number have that number as value; "_110" is the incorrect MAC code.
    /// </summary>
    public enum ErrorCode : short
    {
        // Protocol errors with a message in Constants.GetErrorMessage
        NoDataFound = 1,
        MissingMandatoryElementsInMessage = 2,
        MessageDataCanNotBeInterpreted = 3,
        UnexpectedMessage = 4,
        DataOutsideExpectedRange = 5,
        FileNotAvailable = 6,
        AccessDenied = 7,
        MessageContainsExcessDataElements = 8,
        InternalSystemError = 9,
        IncorrectMessageLength = 10,
        TimeoutDuringWaitingForMessage = 11,
        HeaderInvalid = 12,
        SecurityError = 13,
        WrongVersion = 14,
        NoRAFAvailableForThisMerchant = 15,
        TerminalStatusBusy = 16,
        TerminalStateIsAlreadyActivated = 17,
        SecurityInformationIsInvalidOrAbsent = 18,
        EP2CryptographicMACAlgorithmorCCVFailure = 19,

        // Numbered codes
        E101_MSG_DEF_VIOLATION = 101,
        _101_XML_STRUCT_ERROR = 101,
        E102_VIOLATES_STRUCTURE = 102,
        _102_XML_SEMANTIC_ERROR = 102,
        IncorrectMac = 110,
        _110 = 110,
        E122_REQ_TYPE_NOT_SUPPORTED = 122,
        E319_MONETARY_AMOUNT_SUBMISSION_TYPE_MISCMATCH = 319,
        EP_ERR_401 = 401,

        // Message and format errors
        E_GENERIC = 500,
        FormatError,
        EP2_ERRCODE_FORMAT_ERROR,
        EP2_ERRCODE_MISSING_PARAMETER,
        EP2_ERRCODE_ILLEGAL_OPERATION_FOR_EP2_VERSION,
        SyntaxError,
        ParsingFailed,
        MessageParsingError,
        StreamParsingElementError,
        W_INCOMPLETE_PARSING_RESULT,
        XmlInputInvalid,
        ContentInvalid,
        FileContentsInvalid,
        InvalidMessageData,
        InvalidField,
        InvalidDataElementTextValueFormat,
        MandatoryDataElementMissing,
        MandatoryDataMissing,
        MissingMandatoryDataElement,
        TrackIdMissing,
        INVALID_PAN_LENGTH,
        InvalidAuthReqPan,
        InputCurrencyCodeRequired,
        BusinessDataContentsError,

        // Message type and model errors
        InvalidMessageType = 600,
        InvalidEp2MessageType,
        UNKNOWN_MESSAGE_TYPE,
        UnknownMessageReceived,
        MessageTypeNotSupported,
        Ep2RootElemetNotFound,
        Ep2RootElemetNamespaceInvalid,
        Ep2ErrorUnknownContainerType,
        Ep2InvalidMapping,
        RM19_RemappingError,
        Ep2MessageGenericValidationFailure,
        UnableToSerialize,
        UnknownProtocolVersion,

        // Processing errors
        BadRequest = 700,
        NotSupported,
        FeatureNotSupported,
        UnsupportedOperation,
        OPERATION_NOT_SUPPORTED_BY_VERSION,
        WrongMethodCalled,
        IncorrectModuleFlow,
        ChannelProtocolViolation,
        ProcessingFailed,
        RuntimeError,
        ServerDataError,
        InternalServerError,
    }
}
