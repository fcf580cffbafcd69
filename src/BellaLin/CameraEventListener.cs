using System;
using System.Threading;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    /// The delegate events
    /// </summary>
    class CameraEventListener
    {
        // Member variables
        private CameraController controller = null;
        private System.Threading.Timer chatteringTimer;
        private UInt32 currentValue;
        private UInt32 preValue;
        private UInt32 tickCount;

        /// <summary>Constructor</summary>
        /// <param name="controller">The object of CameraController</param>
        public CameraEventListener(CameraController controller)
        {
            // Set members
            this.controller = controller;
        }

        /// <summary>
        /// This is a timer event handler for detecting the chattering problem.
        /// </summary>
        /// <param name="sender"></param>
        private void chatterTimer_Tick(Object sender)
        {
            // The timer fires every 100 ms, so the fifth tick comes about half a second after the
            // first property change in a burst.
            this.tickCount++;
            if (this.tickCount >= 5)
            {
                // Disposing and clearing the timer lets the next property change in
                // checkChangeProperty start a new settling window.
                this.chatteringTimer.Dispose();
                this.chatteringTimer = null;
                // The output device is re-read only if the value at the end of the window equals
                // the one that opened it. A burst that ends on a different value raises no event.
                if (this.preValue == this.currentValue)
                {
                    switch (currentValue)
                    {
                        default:

                            // Only the property ID matters here. The 0 is a placeholder, since the
                            // receiver is asked to fetch the current value itself.
                            controller.actionPerformed("getproperty", new PropertyChangedEventArgs(EDSDK.PropID_Evf_OutputDevice, 0));
                            break;
                    }

                }
            }
        }

        /// <summary>
        /// This method respond to a PropertyEvent.
        /// For detecting the chattering problem, we use a timer.
        /// </summary>
        /// <param name="inPropertyID"></param>
        /// <param name="inParm"></param>
        private void checkChangeProperty(UInt32 inPropertyID, UInt32 inParam)
        {
            // Only the first change of a burst starts the timer and records preValue. Later
            // changes inside the window just overwrite currentValue.
            if (this.chatteringTimer == null)
            {
                this.preValue = inParam;
                this.tickCount = 0;
                TimerCallback timerDelegate = new TimerCallback(chatterTimer_Tick);
                // A due time of 0 makes the first tick run at once on a thread-pool thread. Ticks,
                // and so the controller call, run off the thread that reported the change.
                this.chatteringTimer = new System.Threading.Timer(timerDelegate, null, 0, 100);
            }
            this.currentValue = inParam;
        }

        /// <summary>Called when the property of camera changed.</summary>
        /// <param name="inEvent">Types of the property events</param>
        /// <param name="inPropertyID">Property ID which changed.</param>
        /// <param name="inParam">Changed value of the property.</param>
        /// <param name="inContext">Camera object of the event sender.</param>
        /// <returns>If this method succeeds, it returns EDS_ERR_OK. Otherwise, it returns an error code.</returns>
        public UInt32 PropertyEventHandler(UInt32 inEvent, UInt32 inPropertyID, UInt32 inParam, IntPtr inContext)
        {
            switch (inEvent)
            {
                case EDSDK.PropertyEvent_PropertyChanged:
                    // A record-state change goes straight into the model. Every other property is
                    // passed to the controller so it can re-read the value.
                    switch (inPropertyID)
                    {
                        case EDSDK.PropID_Record:
                            controller.CameraModel.DownloadProperty(inPropertyID, (Int32)inParam);
                            break;

                        default:
                            controller.actionPerformed("getproperty", new PropertyChangedEventArgs(inPropertyID, (Int32)inParam));
                            break;
                    }
                    break;
                case EDSDK.PropertyEvent_PropertyDescChanged:
                    controller.actionPerformed("getpropertydesc", new PropertyDescChangedEventArgs(inPropertyID));
                    break;
            }

            // EDS_ERR_OK is returned for every event, including unhandled ones, so the SDK never
            // sees a failure from this callback.
            return EDSDK.EDS_ERR_OK;
        }

        /// <summary>Called when the state of camera changed.</summary>
        /// <param name="inEvent">Types of the state event</param>
        /// <param name="inParameter">Parameters of that state event</param>
        /// <param name="inContext">Camera object of the event sender.</param>
        /// <returns>If this method succeeds, it returns EDS_ERR_OK. Otherwise, it returns an error code.</returns>
        public UInt32 StateEventHandler(UInt32 inEvent, UInt32 inParameter, IntPtr inContext)
        {
            // State events other than shutdown, warning and will-soon-shutdown are ignored. The
            // event names passed to the controller are case-sensitive strings.
            switch (inEvent)
            {
                case EDSDK.StateEvent_Shutdown:
                    controller.actionPerformed("shutdown", EventArgs.Empty);
                    break;
                case EDSDK.StateEvent_Warning:
                    controller.actionPerformed("Warning", new WarningEventArgs(inParameter));
                    break;
                case EDSDK.StateEvent_WillSoonShutDown:
                    controller.actionPerformed("WillSoonShutDown", new WillSoonShutDownEventArgs(inParameter));
                    break;
            }
            return EDSDK.EDS_ERR_OK;
        }
    }
}
