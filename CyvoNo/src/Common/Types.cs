/*
 * These interfaces are endpoint-neutral views of the request and response objects, so Connector
 * fills and reads payment, customer and document messages through one code path. ILoginType.Item
 * holds either the token string or an IUserLoginType, as GetLoginType decides. IACResponseType's
 * IsFinished and RequestID drive the polling loop in Send.
 */
using System;

namespace CyvoNo.Common
{
    public interface IUserLoginType
    {
        string UserName { get; set; }
        string Password { get; set; }
        int Mandant { get; set; }
    }

    public interface ILoginType
    {
        object Item { get; set; }
    }

    public interface ICyvoNoFaultType
    {
        /// <summary>
        /// Connector puts a code greater than 0 in brackets before Message, and leaves codes of 0
        /// or less out of the error text.
        /// </summary>
        long Code { get; set; }
        string Message { get; set; }
        string Cause { get; set; }

    }

    public interface IIsSessionAliveType
    {
        string LoginToken { get; set; }
    }

    public interface IIsSessionAliveResponseType
    {
        bool IsAlive { get; }
    }

    public interface ILoginLogoutResponseType
    {
        string LoginToken { get; }
    }

    public interface ICheckInteroperabilityType
    {
        string UmlautString { get; set; }
        DateTime SystemDateTime { get; set; }
        decimal FirstOperand { get; set; }
        decimal SecondOperand { get; set; }
    }

    public interface ICheckInteroperabilityResponseType
    {
        string UmlautString { get; }
        decimal AdditionResult { get; }
    }

    public interface IRequestFinishedType
    {
        string RequestID { get; set; }
    }

    public interface IResponseType
    {
        IACResponseType Response { get; }
    }

    public interface IACResponseType
    {
        bool IsFinished { get; }
        string RequestID { get; }
    }
}

namespace CyvoNo.Common
{
    /// <summary>
    /// A request of one of the services' data operations (find, insert, ...), sent through Connector.Send.
    /// </summary>
    public interface IRequestType
    {
    }
}
