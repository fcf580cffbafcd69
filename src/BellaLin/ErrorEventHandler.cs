/*
 * Declares a handler signature taking the raising object and an ErrorEventArgs payload.
 */
namespace BellaLin
{
    public delegate void ErrorEventHandler(object sender, ErrorEventArgs e);
}
