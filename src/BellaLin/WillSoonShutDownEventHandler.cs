/*
 * Declares a handler signature taking the raising object and a WillSoonShutDownEventArgs payload.
 */
namespace BellaLin
{
    public delegate void WillSoonShutDownEventHandler(object sender, WillSoonShutDownEventArgs e);
}
