/*
 * Declares a handler signature taking the raising object and a PropertyChangedEventArgs payload.
 */
namespace BellaLin
{
    public delegate void PropertyChangedEventHandler(object sender, PropertyChangedEventArgs e);
}
