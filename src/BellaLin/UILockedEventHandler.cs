/*
 * Declares a handler signature taking the raising object and a UILockedEventArgs payload.
 */
namespace BellaLin
{
    public delegate void UILockedEventHandler(object sender, UILockedEventArgs e);
}
