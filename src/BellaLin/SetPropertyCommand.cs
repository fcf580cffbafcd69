/*
 * Writes one property to the camera under a temporary lock and spaces out repeated writes of the
 * same property. execute takes the lock, waits 50 ms if the same property ID was written less than
 * 200 ms ago, uploads, then unlocks only if the lock was taken. The last ID and time are static,
 * so the spacing applies across all instances. On failure it re-reads the property, notifies
 * listeners with the camera's current value, then raises a warning for a busy device or an error
 * otherwise.
 */
using System;
using EDSDKLib;

namespace BellaLin
{
    /// <summary>
    ///  Command class of the Set (Uploading) property
    /// </summary>
    class SetPropertyCommand : CameraCommand
    {

        #region public method

        /// <summary>
        /// Constructor
        /// </summary>
        /// <param name="model">Model class</param>
        /// <param name="e">Event class for property events</param>
        public SetPropertyCommand(CameraModel model, PropertyChangedEventArgs e)
            : base(model)
        {
            this.e = e;
        }
        #endregion

        #region public property

        /// <summary>
        /// Type of command
        /// </summary>
        public override CommandType CommandType
        {
            get { return CommandType.SetProperty; }
        }

        /// <summary>
        /// Member of the property
        /// </summary>
        public uint PropertyID
        {
            get
            {
                return e.PropertyID;
            }
            set
            {
                e.PropertyID = value;
            }
        }

        /// <summary>
        /// Previously transferred data that is required to get a property
        /// </summary>
        public int Param
        {
            get
            {
                return e.Param;
            }
            set
            {
                e.Param = value;
            }
        }

        /// <summary>
        /// Property array size
        /// 0 indicates of the size of the single property.
        /// </summary>
        public int Size
        {
            get
            {
                return e.Size;
            }
            set
            {
                e.Size = value;
            }
        }

        /// <summary>
        /// Property to be acquired
        /// </summary>
        public object Data
        {
            get
            {
                return e.Data;
            }
            set
            {
                e.Data = value;
            }
        }
        #endregion

        #region private method

        /// <summary>
        /// Execution of the command
        /// </summary>
        public override bool execute()
        {
            uint id = e.PropertyID;
            int  param = e.Param;
            int  size = e.Size;
            object data = e.Data;

            uint err = 0;
            bool islock = false;

            // Each step runs only while err is still 0, so a failed lock skips the upload but
            // still reaches the notification below.
            if(err == 0)
                err = model.TemporaryLock();

            if(err == 0)
                islock = true;

            if (err == 0)
            {
                int tick = System.Environment.TickCount;

                long ltick = 0;
                // TickCount wraps from int.MaxValue to int.MinValue; if the stored time was 50 ms
                // before the wrap and the new tick is int.MinValue + 30, the elapsed time is 50 +
                // 30 = 80.
                if(tick < 0 && tickCount >= 0)
                {
                    ltick = int.MaxValue - tickCount;
                    ltick +=  tick - int.MinValue;
                }
                else
                {
                    ltick = (long)tick - (long)tickCount;
                }
    
                if(previousID == id && ltick < 200)
                {
                    System.Threading.Thread.Sleep(50);
                }
            }

            if(err == 0)
            {
                err = model.UploadProperty(id, param, size, data);
                previousID = id;
                tickCount = System.Environment.TickCount;
                
            }

            if (islock)
                model.TemporaryUnLock();

            if (err != 0)
            {
                // Sends the property's current value so listeners showing the rejected value can
                // return to it.
                model.notifyPropertyChanged(new PropertyChangedEventArgs(id, param, model.getProperty(id, param)));

                if (err == EDSDK.EDS_ERR_DEVICE_BUSY)
                {
                    model.notifyWarning(new WarningEventArgs(err));
                }
                else
                {
                    model.notifyError(new ErrorEventArgs(err));
                }
            }

            LastError = err;
            // Always returns true; the outcome is kept only in LastError.
            return true;
        }
        #endregion
        /// <summary>
        /// Static, so shared by every instance, and updated only after an upload attempt.
        /// </summary>
        static uint previousID = 0;
        static int tickCount = System.Environment.TickCount;
        private PropertyChangedEventArgs e;
    }

}
