/*
 * Shows the progress of a download run by the EdsLdlr library. When the form is first shown, it
 * registers ProgressFunc as the progress callback and starts a background thread that hands the
 * action list to EdsLdlrDloDataAction. Callbacks on other threads are re-posted to the UI thread,
 * which updates the bar and label and appends the lens name registered through SetLensTable for
 * the reported file ID. The single button first requests cancellation; once a callback reports any
 * state other than downloading, the button becomes OK and closes the form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Imaging;
using System.Windows;
using System.Windows.Forms;
using System.Threading;

using EDSDK = EDSDKLib.EDSDK;
using EDSDKError = EDSDKLib.EDSDK.EDS_ERR;
using static EDSDKLib.EdsLDLR;
using BRIRARIA_Lens_Register;

namespace BellaLin
{
    public class DloDownloadProgressDlg : Form
    {
        /// <summary>
        /// Matches ProgressFunc's signature so the callback can re-post itself to the UI thread
        /// through BeginInvoke.
        /// </summary>
        public delegate uint ProgressFuncHandler(int inPercent, uint inType, uint fileID, IntPtr inContext, ref bool outCancel);
        private List<EdsDloAction> actionList = null;
        private Thread thread = null;
        private EdsDloProgressCallback progressCallback = null;
        private List<lensTable> lensNameList = new List<lensTable>();
        private bool cancel = false;
        private bool finish = false;

        private IContainer components = null;
        private ProgressBar progressBar1;
        private Label label1;
        private Button buttonOK;

        private struct lensTable
        {
            public string name;
            public int fileID;
            public int flag;
        };
        public void SetLensTable(string name, int id)
        {
            lensTable lensname = new lensTable();
            lensname.name = name;
            lensname.fileID = id;
            lensname.flag = 0;
            lensNameList.Add(lensname);
        }

        public bool IsCancel { get { return cancel; } }
        public List<EdsDloAction> ActionList { set { actionList = value; } }

        public DloDownloadProgressDlg()
        {
            InitializeComponent();
        }
        
        uint ProgressFunc(int inPercent, uint inType, uint fileID, IntPtr inContext, ref bool outCancel)
        {
            // The cancel request reaches the library here, before any re-posting, so it applies
            // even on a worker thread.
            outCancel = cancel;

            if (InvokeRequired)
            {
                // The re-posted call only updates the UI; the library gets 0 straight away.
                BeginInvoke(new ProgressFuncHandler(ProgressFunc), inPercent, inType, fileID, inContext, outCancel);
				return 0;

            }

            string str = "";
            // The first entry with a matching ID wins; with no match the label shows the message
            // alone.
            for (int i = 0; i < lensNameList.Count; i++){
                if (lensNameList[i].fileID == fileID) {
                    str = lensNameList[i].name;
                    break;
                }
            }
            
            // inType indexes this array directly, so it must lie in 0–4.
            String[] typeString = { StringTable.MSG_FINISH, StringTable.MSG_DOWNLOAD_NOW, StringTable.MSG_CANCEL, StringTable.MSG_SERVER_ERROR, StringTable.MSG_CANNOT_SAVE };
            label1.Text = typeString[inType] + str;
            progressBar1.Value = inPercent;

            if (inType != (uint)EdsLDLRDloTypes.EdsDloType_DownLoading)
            {//If not progressing, go to OK button
                buttonOK.Text = StringTable.STR_OK;
                finish = true;
            }
            return 0;
        }

		private void DloDownloadProgressDlg_Shown(object sender, EventArgs e)
		{
			// Keeping the delegate in a field keeps it reachable for as long as it stays
			// registered.
			progressCallback += new EdsDloProgressCallback(ProgressFunc);
			if (progressCallback != null)
			{
				EdsLdlrSetProgressCallback(progressCallback, EDSDK.EdsProgressOption.Periodically, IntPtr.Zero);
			}
			
            //Start thread
            thread = new Thread(new ThreadStart(run));
            thread.IsBackground = true;
            thread.Start();            
			label1.Text = StringTable.MSG_WAIT;
		}        

		private void button1_Click(object sender, System.EventArgs e)
		{
			// Before finishing, a press only sets the flag that the next callback passes out.
			if (!finish)
			{
                cancel = true;
            }
            else
            {
                this.Close();
            }
		}

		private void run()
		{
            // ActionList must be set before the form is shown.
            EdsLdlrDloDataAction((int)EdsLDLRDloTransDetails.EdsDloTransDetails_DownloadManagement, actionList.Count, actionList.ToArray());
			thread = null;
			GC.KeepAlive(thread);
		}

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            ComponentResourceManager resources = new ComponentResourceManager(typeof(DloDownloadProgressDlg));
            this.progressBar1 = new ProgressBar();
            this.label1 = new Label();
            this.buttonOK = new Button();
            this.SuspendLayout();
            // progressBar1
            resources.ApplyResources(this.progressBar1, "progressBar1");
            this.progressBar1.Name = "progressBar1";
            // label1
            resources.ApplyResources(this.label1, "label1");
            this.label1.Name = "label1";
            // buttonOK
            resources.ApplyResources(this.buttonOK, "buttonOK");
            this.buttonOK.Name = "buttonOK";
            this.buttonOK.UseVisualStyleBackColor = true;
            this.buttonOK.Click += new EventHandler(this.button1_Click);
            // DloDownloadProgressDlg
            this.AutoScaleMode = AutoScaleMode.None;
            resources.ApplyResources(this, "$this");
            this.ControlBox = false;
            this.Controls.Add(this.buttonOK);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar1);
            this.FormBorderStyle = FormBorderStyle.FixedSingle;
            this.Name = "DloDownloadProgressDlg";
            this.Shown += new EventHandler(this.DloDownloadProgressDlg_Shown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
