/*
 * Label that switches its text rendering between the system default and anti-aliasing each time it
 * paints.
 */
using System.Windows.Forms;
using System.Drawing.Text;

namespace CustomControl
{
    public class AntiAliasLabel : Label
    {
        /// <summary>
        /// constructor
        /// </summary>
        public AntiAliasLabel()
        {
            UseCompatibleTextRendering = true;
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // Set before base.OnPaint so the hint applies to the text the base label draws.
            e.Graphics.TextRenderingHint = BRIRARIA_Lens_Register.CurrentCulture.isNotAntiAlias() ? TextRenderingHint.SystemDefault : TextRenderingHint.AntiAlias;
            base.OnPaint(e);
        }
    }
}
