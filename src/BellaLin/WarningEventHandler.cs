/*
 * Declares a handler signature taking the raising object and a WarningEventArgs payload.
 */
namespace BellaLin
{
    public delegate void WarningEventHandler(object sender, WarningEventArgs e);
}
