using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Panel that frames the lens category filters.
    /// </summary>
    public class FramePanel : Panel
    {
    }

    /// <summary>
    /// Title label inside a FramePanel.
    /// </summary>
    public class FrameLabel : CustomControl.AntiAliasLabel
    {
    }
}
