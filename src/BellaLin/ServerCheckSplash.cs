/*
 * Shows a centered message in a small screen-centered window without control box or taskbar entry;
 * the code that shows it closes it.
 */
using System.Windows.Forms;

namespace BellaLin
{
    /// <summary>
    /// Small window shown while the lens-data server is asked for newer data.
    /// </summary>
    public class ServerCheckSplash : Form
    {
        private Label labelMessage;

        public ServerCheckSplash()
        {
            InitializeComponent();
        }

        #region Windows Form Designer
        private void InitializeComponent()
        {
            this.labelMessage = new Label();
            this.SuspendLayout();
            // labelMessage
            this.labelMessage.Dock = DockStyle.Fill;
            this.labelMessage.Name = "labelMessage";
            this.labelMessage.Text = "Checking the server for the latest lens data...";
            this.labelMessage.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // ServerCheckSplash
            this.ClientSize = new System.Drawing.Size(320, 80);
            this.ControlBox = false;
            this.Controls.Add(this.labelMessage);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "ServerCheckSplash";
            this.ShowInTaskbar = false;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Text = Application.ProductName;
            this.ResumeLayout(false);
        }
        #endregion
    }
}
