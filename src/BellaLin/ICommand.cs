/*
 * Defines a one-method contract whose execute call returns a boolean result to its caller.
 */
namespace BellaLin
{
    public interface ICommand
    {
        bool execute();
    }
}
