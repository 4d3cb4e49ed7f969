/*
 * Names the processor architectures the code distinguishes, plus an Unidentified fallback.
 */
namespace FIBUExport.Common
{
    public enum Architecture
    {
        X64,
        SysWOW64,
        X86,
        Unidentified
    }
}
