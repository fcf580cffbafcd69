/*
 * Modal picker that shows one text row per camera in a list box and keeps one object per row in a
 * parallel list: callers Add rows, attach data with setItemData, then after OK read SelectedIndex
 * and fetch that row's data with getItemData.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace BRIRARIA_Lens_Register
{
    /// <summary>
    /// Lists the connected cameras, each row with its own data, and returns the chosen row.
    /// </summary>
    public class CameraSelector : Form
    {
        #region instance variable
        /// <summary>
        /// Always the same length as listBoxCamera.Items, since only Clear and Add change either,
        /// so a row index is also an index here.
        /// </summary>
        private List<object> itemData = new List<object>();
        private ListBox listBoxCamera;
        private Button buttonOK;
        private Button buttonCancel;
        #endregion

        #region constructor
        public CameraSelector()
        {
            InitializeComponent();
        }
        #endregion

        #region public method
        public void Clear()
        {
            listBoxCamera.Items.Clear();
            itemData.Clear();
        }

        /// <summary>
        /// Adds a row and returns its index.
        /// </summary>
        public int Add(string text)
        {
            // The null slot is added first so the index the list box returns also addresses this
            // row's data.
            itemData.Add(null);
            return listBoxCamera.Items.Add(text);
        }

        public void setItemData(int index, object data)
        {
            itemData[index] = data;
        }

        public object getItemData(int index)
        {
            return itemData[index];
        }

        public int SelectedIndex
        {
            get { return listBoxCamera.SelectedIndex; }
        }
        #endregion

        #region event handler
        private void CameraSelector_Load(object sender, EventArgs e)
        {
            // Preselecting the first row means OK yields index 0 rather than -1 when the user
            // clicks nothing.
            if (listBoxCamera.Items.Count > 0)
            {
                listBoxCamera.SelectedIndex = 0;
            }
        }
        #endregion

        #region Windows Form Designer
        private void InitializeComponent()
        {
            this.listBoxCamera = new ListBox();
            this.buttonOK = new Button();
            this.buttonCancel = new Button();
            this.SuspendLayout();
            // listBoxCamera
            this.listBoxCamera.Location = new System.Drawing.Point(12, 12);
            this.listBoxCamera.Name = "listBoxCamera";
            this.listBoxCamera.Size = new System.Drawing.Size(296, 108);
            this.listBoxCamera.TabIndex = 0;
            // buttonOK
            this.buttonOK.DialogResult = DialogResult.OK;
            this.buttonOK.Location = new System.Drawing.Point(152, 130);
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.Size = new System.Drawing.Size(75, 25);
            this.buttonOK.TabIndex = 1;
            this.buttonOK.Text = "OK";
            // buttonCancel
            this.buttonCancel.DialogResult = DialogResult.Cancel;
            this.buttonCancel.Location = new System.Drawing.Point(233, 130);
            this.buttonCancel.Name = "buttonCancel";
            this.buttonCancel.Size = new System.Drawing.Size(75, 25);
            this.buttonCancel.TabIndex = 2;
            this.buttonCancel.Text = "Cancel";
            // CameraSelector
            this.AcceptButton = this.buttonOK;
            this.CancelButton = this.buttonCancel;
            this.ClientSize = new System.Drawing.Size(320, 167);
            this.Controls.Add(this.listBoxCamera);
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.buttonCancel);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "CameraSelector";
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Select a camera";
            this.Load += new EventHandler(this.CameraSelector_Load);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
