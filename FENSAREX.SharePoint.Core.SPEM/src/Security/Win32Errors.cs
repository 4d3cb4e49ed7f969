/*
 * Holds Win32 and network API status codes as unsigned constants for comparing against native call
 * results. ERROR_SUCCESS and NERR_SUCCESS are both 0.
 */
using System;
using System.Security.Permissions;

namespace FENSAREX.SharePoint.Core.SPEM.Security
{
    public static class Win32Errors
    {
        public const UInt32 ERROR_SUCCESS = 0;
        public const UInt32 ERROR_NOT_ENOUGH_MEMORY = 8;
        public const UInt32 ERROR_SESSION_CREDENTIAL_CONFLICT = 1219;
        public const UInt32 ERROR_INVALID_SID = 1337;
        public const UInt32 NERR_SUCCESS = 0;
    }
}
