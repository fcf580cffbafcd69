namespace BellaLin
{
    /// <summary>
    /// Toggle button of a lens category filter.
    /// </summary>
    public class LensToggleButton : CustomControl.BitmapToggleButton
    {
        private bool textPaint;

        /// <summary>
        /// Set for a button whose label is its text rather than part of its image. BitmapButton
        /// paints the text whenever there is one.
        /// </summary>
        public bool TextPaint
        {
            get { return textPaint; }
            set { textPaint = value; Invalidate(); }
        }
    }
}
