/*
 * Event data for UI lock requests and for the camera's automatic shutdown countdown.
 * UILockedEventArgs carries an input value in, a result out through Succeed and an optional state;
 * WillSoonShutDownEventArgs only carries a count.
 */
using System;

namespace BellaLin
{
    #region UILocked

    /// <summary>
    /// UILockedイベントクラス
    /// </summary>
    public class UILockedEventArgs : EventArgs
    {
        #region public method

        public UILockedEventArgs()
        {
            // The object constructor also leaves inParam at 0, and state stays null unless that
            // constructor is used.
            inParam = 0;
        }

        public UILockedEventArgs(int inParam)
        {
            this.inParam = inParam;
        }

        public UILockedEventArgs(object state)
        {
            this.state = state;
        }
        #endregion

        #region public property

        public  object State
        {
            get { return state; }
        }

        public bool Succeed
        {
            get { return succeed; }
            // The only settable member; UILockCommand fills it after its lock or unlock call.
            set { succeed = value;}
        }

        public int InParam
        {
            get { return inParam;}
        }

        #endregion

        #region private method

        private object state;
        private bool succeed;
        int  inParam;
        #endregion

    }
    #endregion

    #region WillSoonShutDown
    /// <summary>
    /// カメラの自動終了アクションのイベントクラス
    /// </summary>
    public class WillSoonShutDownEventArgs : EventArgs
    {
        #region public method

        public WillSoonShutDownEventArgs(uint count)
        {
            this.count = count;
        }
        #endregion

        #region public property

        public uint Count
        {
            get
            {
                return count;
            }
        }
        #endregion

        #region private property

        private uint count;
        #endregion
    }

    #endregion


}
