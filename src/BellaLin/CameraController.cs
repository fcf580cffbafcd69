using System;
using System.Threading;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// Turns the named actions of the forms into commands on one Processor, which runs them one
    /// at a time in the order posted. The camera's own events go straight to the model.
    /// </summary>
    public class CameraController
    {
        #region instance variable
        private CameraModel model;
        private Processor processor = new Processor();
        #endregion

        #region constructor
        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Camera model</param>
        public CameraController(CameraModel model)
        {
            this.model = model;
        }
        #endregion

        #region public property
        /// <summary>
        /// The camera data model
        /// </summary>
        public CameraModel CameraModel
        {
            get { return model; }
            set { model = value; }
        }
        #endregion

        #region public method
        /// <summary>
        /// Posts the command for the action, or passes the camera event on to the model.
        /// </summary>
        /// <param name="command">Action name</param>
        /// <param name="e">Event object of the action</param>
        public void actionPerformed(string command, EventArgs e)
        {
            actionPerformed(command, e, null);
        }

        /// <summary>
        /// Posts the command for the action with a callback that runs when it has been executed.
        /// </summary>
        /// <param name="command">Action name</param>
        /// <param name="e">Event object of the action</param>
        /// <param name="callback">Complete handler of the command, or null</param>
        public void actionPerformed(string command, EventArgs e, AsyncCallback callback)
        {
            switch (command)
            {
                case "shutdown":
                    model.notifyShutDown(e);
                    return;
                case "Warning":
                    model.notifyWarning((WarningEventArgs)e);
                    return;
                case "WillSoonShutDown":
                    model.notifyWillSoonShutDown((WillSoonShutDownEventArgs)e);
                    return;
            }

            CameraCommand cameraCommand = createCommand(command, e);
            if (cameraCommand != null)
            {
                if (callback != null)
                {
                    cameraCommand.Complete += callback;
                }
                processor.Command = cameraCommand;
            }
        }

        /// <summary>
        /// Posts the command for the action through the same queue and waits until it has run.
        /// </summary>
        /// <param name="command">Action name</param>
        /// <param name="e">Event object of the action</param>
        /// <returns>LastError of the command</returns>
        public uint actionPerformedSync(string command, EventArgs e)
        {
            CameraCommand cameraCommand = createCommand(command, e);
            if (cameraCommand == null)
            {
                actionPerformed(command, e);
                return EDSDK.EDS_ERR_OK;
            }

            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                // A command that asks to be run again reports IsCompleted false and is waited for.
                cameraCommand.Complete += delegate (IAsyncResult ar)
                {
                    if (ar.IsCompleted)
                    {
                        done.Set();
                    }
                };
                processor.Command = cameraCommand;
                done.WaitOne();
            }
            return cameraCommand.LastError;
        }
        #endregion

        #region private method
        /// <summary>
        /// Creates the command of the action, or null for a name that is no command.
        /// </summary>
        private CameraCommand createCommand(string command, EventArgs e)
        {
            switch (command)
            {
                case "opensession":
                    return new OpenSessionCommand(model);
                case "getproperty":
                    return new GetPropertyCommand(model, (PropertyChangedEventArgs)e);
                case "getpropertydesc":
                    return new GetPropertyDescCommand(model, (PropertyDescChangedEventArgs)e);
                case "setproperty":
                    return new SetPropertyCommand(model, (PropertyChangedEventArgs)e);
                case "UILock":
                    return new UILockCommand(model, true, (UILockedEventArgs)e);
                case "UIUnLock":
                    return new UILockCommand(model, false, (UILockedEventArgs)e);
                case "delay":
                    return new DelayCommand(model, (DelayEventArgs)e);
                case "ExtendShutDownTimer":
                    return new ExtendShutDownTimerCommand(model);
            }
            return null;
        }
        #endregion
    }
}
