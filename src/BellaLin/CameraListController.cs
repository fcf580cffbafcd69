using EDSDKLib;
using System;
using System.Collections.Generic;

namespace BellaLin
{
    /// <summary>
    /// This class is used to get the information of the connected camera
    /// </summary>
    class CameraListController
    {
        /// <summary>
        /// List of the connected device
        /// </summary>
        private List<EDSDK.EdsDeviceInfo> connectedDeviceList = new List<EDSDK.EdsDeviceInfo>();

        /// <summary>
        /// List of the connected device
        /// </summary>
        public List<EDSDK.EdsDeviceInfo> ConnectedDeviceList
        {
            // This returns the live list, and updateConnectedCameraList replaces it with a new
            // list object. Callers holding an old reference keep seeing the previous snapshot.
            get { return this.connectedDeviceList; }
        }

        /// <summary>
        /// List of the added device at the latest update
        /// </summary>
        private List<EDSDK.EdsDeviceInfo> addedDeviceList = new List<EDSDK.EdsDeviceInfo>();

        /// <summary>
        /// List of the added device at the latest update
        /// </summary>
        public List<EDSDK.EdsDeviceInfo> AddedDeviceList
        {
            get { return this.addedDeviceList; }
        }

        /// <summary>
        /// Information of the selected device
        /// </summary>
        private EDSDK.EdsDeviceInfo selectedDeviceInfo;

        /// <summary>
        /// Information of the selected device
        /// </summary>
        public EDSDK.EdsDeviceInfo SelectedDeviceInfo
        {
            get { return this.selectedDeviceInfo; }
            set { this.selectedDeviceInfo = value; }
        }

        /// <summary>
        /// Get the camera object from the specified port
        /// </summary>
        /// <param name="port">Port name</param> 
        /// <returns>Camera object</param> 
        public IntPtr findCameraFromPort(string port)
        {
            UInt32 err = EDSDK.EDS_ERR_OK;
            int count = 0;
            IntPtr list = IntPtr.Zero;
            IntPtr camera = IntPtr.Zero;

            if (err == EDSDK.EDS_ERR_OK)
            {
                // The camera list handle obtained here is released before the method returns.
                err = EDSDK.EdsGetCameraList(out list);
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(list, out count);
            }

            // The loop stops at the first SDK error. If no port matched before that, Zero is
            // returned.
            for (int i = 0; i < count && err == EDSDK.EDS_ERR_OK; i++)
            {
                EDSDK.EdsDeviceInfo deviceInfo = new EDSDK.EdsDeviceInfo();

                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildAtIndex(list, i, out camera);
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetDeviceInfo(camera, out deviceInfo);
                }

                if (err == EDSDK.EDS_ERR_OK && string.Compare(deviceInfo.szPortName.Replace("\\", ""), port.Replace("\\", ""), true) == 0)
                {
                    // On a match the handle is kept unreleased. The caller owns it and must
                    // release it.
                    break;
                }
                else
                {
                    if (camera != IntPtr.Zero)
                    {
                        // Non-matching handles are released at once so only the returned camera
                        // stays referenced.
                        EDSDK.EdsRelease(camera);
                        camera = IntPtr.Zero;
                    }
                }
            }

            if (list != IntPtr.Zero)
            {
                EDSDK.EdsRelease(list);
            }

            return camera;
        }

        /// <summary>
        /// Update the information of the connected device
        /// </summary>
        /// <returns>If this method succeeds, it returns EDS_ERR_OK. Otherwise, it returns an error code.</returns>
        public UInt32 updateConnectedCameraList()
        {
            List<EDSDK.EdsDeviceInfo> newCameraList = new List<EDSDK.EdsDeviceInfo>();
            IntPtr cameraList = IntPtr.Zero;
            IntPtr camera = IntPtr.Zero;
            int count = 0;
            int i;
            UInt32 err = EDSDK.EDS_ERR_OK;

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetCameraList(out cameraList);
            }

            if (err == EDSDK.EDS_ERR_OK)
            {
                err = EDSDK.EdsGetChildCount(cameraList, out count);
            }

            // The added list is rebuilt on every update; an empty camera list leaves it empty.
            this.addedDeviceList.Clear();

            for (i = 0; i < count && err == EDSDK.EDS_ERR_OK; i++)
            {
                EDSDK.EdsDeviceInfo deviceInfo = new EDSDK.EdsDeviceInfo();

                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetChildAtIndex(cameraList, i, out camera);
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    err = EDSDK.EdsGetDeviceInfo(camera, out deviceInfo);
                }

                if (err == EDSDK.EDS_ERR_OK)
                {
                    // Only entries whose info was read without error go into the new connected
                    // list.
                    newCameraList.Add(deviceInfo);
                }

                // Each child handle is released at once because only the copied device info is
                // kept.
                if (camera != IntPtr.Zero)
                {
                    EDSDK.EdsRelease(camera);
                    camera = IntPtr.Zero;
                }

                // On the first update every camera read counts as added; later, only one that the
                // previous update did not list.
                if (err == EDSDK.EDS_ERR_OK && this.connectedDeviceList.Count > 0)
                {
                    var duplicate = false;
                    foreach(var item in this.connectedDeviceList)
                    {
                        // A camera is the same device when its description and port match.
                        if( string.Equals(deviceInfo.szDeviceDescription, item.szDeviceDescription)
                                                && string.Equals(deviceInfo.szPortName, item.szPortName) )
                        {
                            duplicate = true;
                            break;
                        }
                    }
                    if(duplicate == false)
                    {
                        this.addedDeviceList.Add(deviceInfo);
                    }
                }
                else if (err == EDSDK.EDS_ERR_OK)
                {
                    this.addedDeviceList.Add(deviceInfo);
                }
                
            }

            // The list handle is released even if the loop stopped on an error.
            if (cameraList != IntPtr.Zero)
            {
                EDSDK.EdsRelease(cameraList);
                cameraList = IntPtr.Zero;
            }

            // The connected list is replaced only after the scan, so during the loop it still
            // holds the previous update's devices.
            this.connectedDeviceList = newCameraList;

            return err;
        }
    }
}
