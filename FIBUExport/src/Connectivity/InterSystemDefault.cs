/*
 * Gives InterSystem a concrete type that adds no members of its own.
 */
namespace FIBUExport.Connectivity
{
    public class InterSystemDefault : InterSystem
    {

    }
}
