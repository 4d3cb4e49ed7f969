/*
 * Exception type for a failed password check, thrown by DataProtect and carrying no message of its
 * own.
 */
using System;

namespace FIBUExport.Connectivity
{
    public class InvalidPasswordException : System.SystemException
    {
        public InvalidPasswordException()
            : base()
        {
        }
    }
}
