/*
 * Runs the whole tool from the form's Load event. It initializes the EDSDK and picks a connected
 * camera, asking the user only when several are attached. It builds the camera's model and
 * controller through CameraFactory, opens a session and reads properties. It then locks the camera
 * UI and shows one modal settings dialog chosen by the model. After the dialog closes it unlocks
 * the UI, terminates the SDK and closes the form, so the form is never used as a working window.
 * InitInstance fills the camera, factory, cameraController and cameraModel fields that init and
 * Form1_Load then read.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using BellaLin;
using EDSDKLib;
using System.Threading;

namespace BRIRARIA_Lens_Register
{
    public class Form1 : Form
    {
        #region instance variable
        private CameraFactory factory;
        /// <summary>
        /// Handle returned by CameraListController; IntPtr.Zero means no camera was found or
        /// chosen.
        /// </summary>
        private IntPtr camera;
        /// <summary>
        /// Stays null when no devices are connected; Form1_Load uses that to show the
        /// unsupported-camera message.
        /// </summary>
        private CameraModel cameraModel;
        private CameraController cameraController;
        private System.ComponentModel.IContainer components;
        #endregion


        #region constructor
        public Form1()
        {
            InitializeComponent();
        }
        #endregion

        #region event handler
        /// <summary>
        /// The initialize process of form loading when is called.
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void Form1_Load(object sender, EventArgs e)
        {
            uint error = EDSDK.EDS_ERR_OK;

            try
            {
                error = EDSDK.EdsInitializeSDK();

                // init is false when it has already ended the program (selection canceled, model
                // unknown) or when the session could not be opened.
                bool initialized = init();

                // cameraModel stays null when no camera is found.
                if( initialized && cameraModel == null )
                {
                    // Hides the form so only the message box appears.
                    this.Visible = false;
                    MessageBox.Show(StringTable.MSG_NO_SUPPORTED_CAMERA, Application.ProductName);
                }
                else if( initialized )
                {
                    // Tries UILock until it succeeds, returns 193u, or eleven attempts are used
                    // up. retryCount reaches 11 on the eleventh try and the loop condition then
                    // fails. A failed attempt waits 500 ms, including the last one.
                    uint retryCount = 0;

                    do
                    {
                        retryCount++;
                        error = cameraController.actionPerformedSync("UILock", new UILockedEventArgs(0));
                        if (error != EDSDK.EDS_ERR_OK)
                        {
                            Thread.Sleep(500);
                        }
                    } while (error != 193u &&
                        retryCount <= 10u &&
                        error != EDSDK.EDS_ERR_OK);

                    if (error == EDSDK.EDS_ERR_OK)
                    {
                        // The model decides which dialog is shown. Both dialogs get the same
                        // controller and run modally, so UIUnLock is sent only after the user
                        // closes the dialog.
                        if (cameraModel.IsSupportAsymmetryUnsharpMask)
                        {
                            using (AsymmetryUnsharpMaskSetting dialog = new AsymmetryUnsharpMaskSetting())
                            {
                                dialog.StartPosition = FormStartPosition.CenterParent;
                                dialog.setCameraController(cameraController);
                                dialog.ShowDialog();
                            }
                        }
                        else
                        {
                            using (LensAdjustSetting dialog = new LensAdjustSetting())
                            {
                                dialog.StartPosition = FormStartPosition.CenterParent;
                                dialog.setCameraController(cameraController);
                                dialog.ShowDialog();
                            }
                        }

                        // Reached only when the lock succeeded.
                        cameraController.actionPerformed("UIUnLock", new UILockedEventArgs());
                    }
                }
            }
            catch
            {
                error = 10u;
            }

            // Every path reaches this point, including an exception swallowed by the catch above.
            // So the SDK is terminated and the form closes once loading ends.
            Thread.Sleep(20);
            EDSDK.EdsTerminateSDK();

            Close();
        }
        #endregion

        #region private method
        /// <summary>
        /// Initializes an instance of CameraController class and load camera information to the list of the camera.
        /// It shows the selection dialog of the connected cameras, only when the multiple cameras are connected.
        /// </summary>
        /// <returns>Processing result</returns>
        private uint InitInstance()
        {
            uint err = EDSDK.EDS_ERR_OK;

            // Reset so that a failed lookup leaves IntPtr.Zero, which the checks below and init
            // rely on.
            camera = IntPtr.Zero;
            CameraListController cameraListController = new CameraListController();

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = cameraListController.updateConnectedCameraList();
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                List<EDSDK.EdsDeviceInfo> deviceList = cameraListController.AddedDeviceList;
                bool cancel = false;

                // With no devices, err stays OK and the controller and model stay unset. init then
                // skips the session because camera is IntPtr.Zero, and Form1_Load shows the
                // unsupported-camera message.
                if (deviceList.Count > 0)
                {
                    if (deviceList.Count == 1)
                    {
                        camera = cameraListController.findCameraFromPort(deviceList[0].szPortName);
                    }
                    else
                    {
                        camera = showCameraSelectDialog(deviceList, out cancel, cameraListController);
                    }

                    if (camera == IntPtr.Zero)
                    {
                        // A canceled selection exits silently; a failed port lookup exits with the
                        // message.
                        if (!cancel)
                        {

                            // Replace turns the backslash-n pairs stored in the string into real
                            // line breaks.
                            MessageBox.Show(this,
                                            StringTable.MSG_NO_SUPPORTED_CAMERA.Replace("\\n", "\n"),
                                            Application.ProductName);
                        }

                        Application.Exit();

                        // 7u tells init that exit has already been requested and the user
                        // informed, so no more steps run.
                        return 7u;
                    }

                    // After createObject the factory's CameraModel and CameraController are read.
                    // A CameraModelUnknown model ends the program like an unsupported camera.
                    factory = new CameraFactory(camera);
                    factory.createObject();

                    if (factory.CameraModel != null && factory.CameraModel is CameraModelUnknown)
                    {
                        MessageBox.Show(StringTable.MSG_NO_SUPPORTED_CAMERA, Application.ProductName);
                        Application.Exit();

                        return 7u;
                    }

                    cameraController = factory.CameraController;
                    cameraModel = factory.CameraModel;
                }
            }

            return err;
        }

        /// <summary>
        /// This method is called when multiple cameras are connected. It shows the selection dialog of the cameras.
        /// </summary>
        /// <param name="deviceList">Connected cameras information, obtained by the updateConnectedCameraList method in CameraListController class</param>
        /// <param name="cancel">Set to true when the selection of cameras is canceled</param>
        /// <param name="cameraList">Camera list information</param>
        /// <returns>Selected camera</returns>
        private IntPtr showCameraSelectDialog(List<EDSDK.EdsDeviceInfo> deviceList, out bool cancel, CameraListController cameraList)
        {
            IntPtr selectedCamera = IntPtr.Zero;
            cancel = false;

            CameraSelector cameraSelector = new CameraSelector();

            if (deviceList.Count > 0)
            {
                EDSDK.EdsDeviceInfo deviceInfo = new EDSDK.EdsDeviceInfo();
                cameraSelector.Clear();

                foreach (EDSDK.EdsDeviceInfo device in deviceList)
                {
                    // The index returned by Add ties each list entry to its EdsDeviceInfo, so the
                    // selected index maps back to the device's port name.
                    int index = cameraSelector.Add(device.szDeviceDescription);
                    cameraSelector.setItemData(index, device);
                }

                if (cameraSelector.ShowDialog(this) == DialogResult.OK)
                {
                    deviceInfo = (EDSDK.EdsDeviceInfo)cameraSelector.getItemData(cameraSelector.SelectedIndex);
                    selectedCamera = cameraList.findCameraFromPort(deviceInfo.szPortName);
                }
                else
                {
                    // Lets InitInstance exit without showing the error message.
                    cancel = true;
                }
            }

            // The selector is disposed whether the user confirmed or canceled.
            cameraSelector.Dispose();
            return selectedCamera;
        }

        /// <summary>
        /// Initialize a camera.
        /// </summary>
        /// <returns>Result of processing</returns>
        private bool init()
        {
            uint error = InitInstance();
            // The stop was already handled in InitInstance. It is reported as false, so Form1_Load
            // adds no message.
            if (error == 7u)
            {
                return false;
            }

            // Open a camera
            if (error == EDSDK.EDS_ERR_OK && camera != IntPtr.Zero)
            {
                // The session must open before any property is read.
                error = cameraController.actionPerformedSync("opensession", EventArgs.Empty);

                // 締め出し
                if( error == 8225u )
                {
                    // Shows a version warning and requests exit. Because 8225u is not OK, the next
                    // check also disposes the model and turns it into 8195u.
                    MessageBox.Show(this, StringTable.MSG_NOT_CAMERA_SUPPORT_APP_VERSION.Replace("\\n", "\n"),
                                    Application.ProductName,
                                    MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();
                }

                if (error != EDSDK.EDS_ERR_OK)
                {
                    // Any open failure disposes the model and is reported as 8195u, so init
                    // returns false.
                    cameraModel.Dispose();
                    error = 8195u;
                }

                if (error == EDSDK.EDS_ERR_OK)
                {
                    // This single read is synchronous and finishes before the EvfMode check. The
                    // three reads below use actionPerformed instead.
                    cameraController.actionPerformedSync("getproperty", new PropertyChangedEventArgs(7u, 0));
                }

                // A camera in CAPTURE EVF mode whose model supports only still images ends the
                // program with error 130u. The model is then disposed.
                if ((cameraController.CameraModel.EvfMode == (uint)EnumEDSDK.EvfMode.CAPTURE) && cameraController.CameraModel.IsSupportOnlyStillImage)
                {
                    MessageBox.Show(this, StringTable.MSG_NOT_SUPPORTED_VIDEOMODE.Replace("\\n", "\n"), "BRIRARIA Utility", MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    Application.Exit();

                    error = 130u;
                    cameraModel.Dispose();
                }

                if (error == EDSDK.EDS_ERR_OK)
                {
                    // Sent only when every step above succeeded.
                    cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(2u, 0));
                    cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(16777217u, 0));
                    cameraController.actionPerformed("getproperty", new PropertyChangedEventArgs(16777250u, 0));
                }
            }

            // True only on OK.
            return error == EDSDK.EDS_ERR_OK;
        }
        #endregion

        /// <summary>
        /// Disposes the designer components container together with the form.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer

        /// <summary>
        /// Only sizes the form and wires the Load event to Form1_Load, which does all the work.
        /// </summary>
        private void InitializeComponent()
        {
            this.SuspendLayout();
            // 
            // Form1
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(284, 262);
            this.Name = "Form1";
            this.Text = "Form1";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.ResumeLayout(false);

        }

        #endregion
    }
}
