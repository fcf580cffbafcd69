/*
 * Declares a handler signature taking the raising object and a PropertyDescChangedEventArgs
 * payload.
 */
namespace BellaLin
{
    public delegate void PropertyDescChangedEventHandler(object sender, PropertyDescChangedEventArgs e);
}
