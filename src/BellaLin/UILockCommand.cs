/*
 * Locks or unlocks the camera UI depending on the flag given at construction, stores whether it
 * worked in the shared UILockedEventArgs and passes that object to the lock or unlock listeners
 * whatever the outcome. Failures are then raised as warnings for a busy device and as errors
 * otherwise.
 */
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// UILock command
    /// </summary>
    class UILockCommand : CameraCommand
    {
        #region public method

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model class</param>
        /// <param name="islock">UILock flag</param>
        /// <param name="e">Event object</param>
        public UILockCommand(CameraModel model, bool islock, UILockedEventArgs e)
            : base(model)
        {
            this.islock = islock;
            this.e = e;
        }
        #endregion

        #region public property

        /// <summary>
        /// Commandの種類
        /// </summary>
        public override CommandType CommandType
        {
            get { return CommandType.UILock; }
        }

        #endregion

        #region private method

        /// <summary>
        /// Locking process
        /// </summary>
        /// <returns>True success</returns>
        public override bool execute()
        {

            uint err = EDSDK.EDS_ERR_OK;

            if(islock)
            {
                // The lock argument comes from the event object, so callers pass it through
                // InParam.
                err = model.UILock(e.InParam);
                e.Succeed = err == EDSDK.EDS_ERR_OK;
                
                model.notifyUILock(e);

                if(err != EDSDK.EDS_ERR_OK)
                {
                    if(err == EDSDK.EDS_ERR_DEVICE_BUSY)
                    {
                        model.notifyWarning(new WarningEventArgs(err));
                        // Only the lock path pauses 200 ms after a busy reply; the unlock path
                        // reports the warning and returns at once.
                        System.Threading.Thread.Sleep(200);
                    }
                    else
                        model.notifyError(new BellaLin.ErrorEventArgs(err));
                }
            }
            else
            {
                // Passes false here, whereas TerminateCommand passes true.
                err = model.UIUnLock(false);
                e.Succeed = err == EDSDK.EDS_ERR_OK;
                
                model.notifyUIUnLock(e);

                if (err != EDSDK.EDS_ERR_OK)
                {
                    if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
                    {
                        model.notifyWarning(new WarningEventArgs(err));
                    }
                    else
                        model.notifyError(new BellaLin.ErrorEventArgs(err));
                }
            }

            LastError = err;
            // Always true; callers read the result from LastError or e.Succeed.
            return true;
        }
        #endregion

        #region private property

        bool islock;

        UILockedEventArgs e;

        #endregion


    }
}
