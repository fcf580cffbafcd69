/*
 * Ends the camera session: releases the UI lock with UIUnLock(true), then closes the session,
 * ignoring both return values and always reporting EDS_ERR_OK.
 */
using EDSDKLib;

namespace BellaLin
{
    public class TerminateCommand : CameraCommand
    {

        #region public method

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Camera model</param>
        public TerminateCommand(CameraModel model)
            : base(model)
        {
        }
        #endregion

        #region private method

        /// <summary>
        /// Execution of the command
        /// </summary>
        public override bool execute()
        {
            model.UIUnLock(true);
            model.CloseSession();
            LastError = EDSDK.EDS_ERR_OK;
            return true;
        }
        #endregion
    }
}
