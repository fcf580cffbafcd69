/*
 * Declares a handler signature taking the raising object and a DelayEventArgs payload.
 */
namespace BellaLin
{
    public delegate void DelayEventHandler(object sender, DelayEventArgs e);
}
