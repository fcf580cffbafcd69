/*
 * Uploads lens data to the camera on a background worker that starts as soon as the dialog loads,
 * so UploadList and setCameraController must be set before it is shown. For each lens the worker
 * has EdsLRSC write the data to a temp file, sends that file in chunks and deletes it. The worker
 * reaches the UI only through ReportProgress codes: 0–100 is the bar value, 200 means an error and
 * 1000 means the run is over. The Cancel button and the worker share bCancel, and both read
 * uploadIndex.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Runtime.InteropServices;
using System.Text;
using System.Windows.Forms;
using EDSDKLib;
using BellaLin;
using BRIRARIA_Lens_Register;

namespace BRIRARIA_Lens_Register
{
    public partial class DloCameraUploadDlg : Form
    {
        public DloCameraUploadDlg()
        {
            InitializeComponent();
        }

        private void buttonCancel_Click(object sender, EventArgs e)
        {
            // Only sets a flag; the worker checks it after a file has been fully sent, so the file
            // in progress always finishes first.
            bCancel = true;
        }

        public List<EdsLRSC.EdsLRSCLensInfo> UploadList
        {
            set
            {
                uploadList = value;
            }
        }
        public void setCameraController(CameraController cameraController)
        {
            this.cameraController = cameraController;
        }

        /// <summary>
        /// Sends one file in chunks of 1,024,000 bytes, each as command 768u carrying an
        /// EdsSetImageRecoveryData with total size, chunk size and offset, and returns the first
        /// non-OK error or EDS_ERR_OK.
        /// </summary>
        uint SendDloFile(string filename)
        {
            uint error = EDSDK.EDS_ERR_OK;

            if (error == EDSDK.EDS_ERR_OK)
            {
                byte[] buffer;
                System.IO.FileInfo fileInfo = new System.IO.FileInfo(filename);
                uint totalSize = (uint)fileInfo.Length;

                using (System.IO.BinaryReader reader = new System.IO.BinaryReader(System.IO.File.OpenRead(filename)))
                {
                    try
                    {
                        byte[] binary = reader.ReadBytes((int)fileInfo.Length);
                        byte[] name = System.Text.Encoding.ASCII.GetBytes(System.IO.Path.GetFileName(filename));
                        buffer = new byte[1024 * 1000];
                        name.CopyTo(buffer, 0);
                        // A 2,500,000-byte file goes as chunks at offsets 0, 1,024,000 and
                        // 2,048,000, the last one 452,000 bytes long; the loop stops at the first
                        // error.
                        for (uint ii = 0; ii < totalSize && error == EDSDK.EDS_ERR_OK; ii += 1024 * 1000)
                        {
                            // Each file owns 10000/Count hundredths of a percent: with 4 files, at
                            // uploadIndex 1 and halfway through, 2500 + 1250 = 3750, which divided
                            // by 100 gives 37.
                            int progressPercent = 10000 / uploadList.Count * uploadIndex;
                            int progressPercentEx = (int)((10000 / uploadList.Count) * ii / totalSize);
                            progressPercent += progressPercentEx;
                            progressPercent /= 100;
                            backgroundWorkerDloWriter.ReportProgress(progressPercent);

                            EDSDK.EdsSetImageRecoveryData setImageRecoverData = new EDSDK.EdsSetImageRecoveryData();
                            uint size = Math.Min(totalSize - ii, 1024 * 1000);
                            setImageRecoverData.totalSize = totalSize;
                            setImageRecoverData.bufferSize = size;
                            setImageRecoverData.offset = ii;
                            Array.Copy(binary, ii, buffer, 0, size);
                            // The buffer and the struct are both pinned so the native call sees
                            // fixed addresses; the handles are freed right after the call.
                            GCHandle bufferHandle = GCHandle.Alloc(buffer, GCHandleType.Pinned);
                            setImageRecoverData.data = bufferHandle.AddrOfPinnedObject();

                            GCHandle setImageRecoverDataHandle = GCHandle.Alloc(setImageRecoverData, GCHandleType.Pinned);
                            IntPtr setImageRecoverDataPtr = setImageRecoverDataHandle.AddrOfPinnedObject();

                            error = EDSDK.EdsSendCommandEx(cameraController.CameraModel.Camera, 768u, Marshal.SizeOf(typeof(EDSDK.EdsSetImageRecoveryData)), setImageRecoverDataPtr);
                            setImageRecoverDataHandle.Free();
                            bufferHandle.Free();
                            if (error != EDSDK.EDS_ERR_OK)
                                break;
                            GC.Collect();
                        }
                    }
                    catch
                    {
                        // Any exception while reading or sending becomes EDS_ERR_INVALID_HANDLE,
                        // which ends the upload.
                        error = EDSDK.EDS_ERR_INVALID_HANDLE;
                    }
                }
            }

            return error;
        }

        private void backgroundWorkerDloWriter_DoWork(object sender, DoWorkEventArgs e)
        {
            uint error = EDSDK.EDS_ERR_OK;
            bool bEnd = false;
            foreach (EdsLRSC.EdsLRSCLensInfo uploadLensInfo in uploadList)
            {
                // The temp file is named from the low 16 bits of dloID, so 0x00012345 gives
                // CDLO9029.bin.
                int lensNo = uploadLensInfo.dloID & 0xffff;
                System.String cdloPath = System.IO.Path.GetTempPath() + "CDLO" + lensNo.ToString() + ".bin";

                error = EdsLRSC.EdsLRSCGetCameraDLO(uploadLensInfo, cdloPath);
                if (error == EDSDK.EDS_ERR_OK)
                {
                    error = SendDloFile(cdloPath);
                    System.IO.File.Delete(cdloPath);
                    if (error != EDSDK.EDS_ERR_OK)
                    {
                        break;
                    }
                    bEnd = true;
                    if (bCancel == true)
                    {
                        break;
                    }
                    // Advanced only after a successful send, so on error or cancel it still points
                    // at the lens worked on last.
                    uploadIndex++;
                }
                else
                {
                    // A lens whose data cannot be read stops the upload, so its error is reported.
                    break;
                }
            }
            if (error != EDSDK.EDS_ERR_OK)
            {
                backgroundWorkerDloWriter.ReportProgress(200);
            }
            // bEnd stays true once any file has been sent, so 769u is sent even when a later lens
            // failed.
            if (bEnd == true)
            {
                error = EDSDK.EdsSendCommand(cameraController.CameraModel.Camera, 769u, 0);
            }
            // 1000 is always reported last, after any 200, and closes the dialog.
            backgroundWorkerDloWriter.ReportProgress(1000);
        }

        private void backgroundWorkerDloWriter_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (e.ProgressPercentage == 200)
            {
                MessageBox.Show(this, StringTable.MSG_ERROR_OCCURRED, Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Error);
                // A 1000 that came while the message was open found the dialog disabled, and a
                // disabled dialog may ignore Close, so it is closed again here.
                if (bFinished)
                {
                    this.Close();
                }
            }
            if (e.ProgressPercentage == 1000)
            {
                bFinished = true;
                this.Close();
            }
            // Codes 200 and 1000 are above 100, so only real percentages reach the bar.
            if (e.ProgressPercentage <= 100)
            {
                label2.Text = uploadList[uploadIndex].name;
                progressBar1.Value = e.ProgressPercentage;
            }
        }

        private void DloCameraUploadDlg_Load(object sender, EventArgs e)
        {
            backgroundWorkerDloWriter.RunWorkerAsync();
        }

        private System.Collections.Generic.List<EdsLRSC.EdsLRSCLensInfo> uploadList;
        private CameraController cameraController;
        private bool bCancel = false;
        private bool bFinished = false;

        int uploadIndex;

    }
}
