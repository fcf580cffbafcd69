/*
 * Names three protocol identifiers, numbered 0 to 2 in declaration order and visible only inside
 * this assembly.
 */
namespace BellaLin
{
    internal enum Protocol
    {
        RAPI,
        DCPPTP,
        EOSPTP
    }
}
