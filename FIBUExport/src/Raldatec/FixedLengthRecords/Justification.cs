/*
 * Alignment choices for fields of fixed-length records, with LEFT = 0 and RIGHT = 1.
 */
namespace Raldatec.FixedLengthRecords
{
    public enum Justification
    {
        LEFT = 0,
        RIGHT = 1
    }
}
