/*
 * Wraps single camera operations as command objects that a worker, Processor in this program, runs
 * by calling execute and then CompleteCallBack with LastError. Each concrete command calls
 * CameraModel methods and stores the final result code in LastError. It reports a non-OK code
 * through notifyError, or through notifyWarning for EDS_ERR_DEVICE_BUSY where the command checks
 * for it. Every concrete execute here returns true, so none of these commands asks to be requeued.
 * The property commands hold the model's temporary lock around their downloads and release it only
 * if taking it succeeded.
 */
using System;
using Def = EDSDKLib.EDSDK;

namespace BellaLin
{
	/// <summary>
	/// A worker thread runs a command: execute does the work and returns false to be requeued,
	/// LastError carries the result code, and Complete, if subscribed, receives a CommandResult
	/// built from both.
	/// </summary>
	public abstract class CameraCommand : ICommand
	{
		public CameraCommand(CameraModel model)
		{
			this.model = model;
		}

		/// <summary>
		/// Set once by the constructor; subclasses reach camera operations and notifications
		/// through it.
		/// </summary>
		protected CameraModel model;
		private uint lastErr;

		/// <summary>
		/// True once any handler is subscribed to Complete; Processor.put then skips all merging
		/// and reordering and appends the command at the tail of the queue.
		/// </summary>
		public bool IsCallback()
		{
			return Complete != null;
		}

		/// <summary>
		/// None unless overridden; Processor.put uses this value to choose where a new command goes
		/// and whether it duplicates a queued one.
		/// </summary>
		public virtual CommandType CommandType
		{
            get { return CommandType.None; }
		}

		public uint LastError
		{
			get { return lastErr; }
			set { lastErr = value; }
		}

		public event AsyncCallback Complete;

		/// <summary>
		/// Does nothing without handlers; otherwise hands them a CommandResult whose AsyncState is
		/// the boxed uint code and whose IsCompleted is the complete flag.
		/// </summary>
		public void CompleteCallBack(uint lastErr, bool complete)
		{
			if (Complete != null)
			{
				Complete(new CommandResult(lastErr, complete));
			}
		}

		#region ICommand メンバ

		bool ICommand.execute()
		{
			return execute();
		}

		/// <summary>
		/// Returning false makes Processor.run requeue the command through reTry after its
		/// callback; returning true ends it.
		/// </summary>
		public abstract bool execute();

		#endregion
	}

	internal class  OpenSessionCommand : CameraCommand
	{
		public OpenSessionCommand(CameraModel model)
			: base(model)
		{
		}

		/// <summary>
		/// Returns true even when OpenSession fails, so a failure is not retried; the code reaches
		/// callers through LastError and notifyError.
		/// </summary>
		public override bool execute()
		{
			uint lastErr = this.model.OpenSession();

			if (lastErr != Def.EDS_ERR_OK)
			{
				this.model.notifyError(new ErrorEventArgs(lastErr));
			}

			LastError = lastErr;

			return true;
		}
	}

	internal class CloseSessionCommand : CameraCommand
	{
		public CloseSessionCommand(CameraModel model)
			: base(model)
		{
		}

		/// <summary>
		/// Same pattern as OpenSessionCommand: a failed CloseSession is reported and stored but not
		/// retried.
		/// </summary>
		public override bool execute()
		{
			uint lastErr = this.model.CloseSession();

			if (lastErr != Def.EDS_ERR_OK)
			{
				this.model.notifyError(new ErrorEventArgs(lastErr));
			}

            LastError = lastErr;

            return true;
        }
    }

    /// <summary>
    /// Has no wait handle, so a Complete handler must read AsyncState and IsCompleted instead of
    /// waiting.
    /// </summary>
    internal class CommandResult : System.IAsyncResult
    {
        public CommandResult(uint lastErr)
        {
            this.lastErr = lastErr;
        }

        public CommandResult(uint lastErr, bool complete)
        {
            this.lastErr = lastErr;
            this.complete = complete;
        }

        private uint lastErr;
        private bool complete = true;

        #region IAsyncResult メンバ

        /// <summary>
        /// A handler recovers the result code with (uint)result.AsyncState.
        /// </summary>
        public object AsyncState
        {
            get { return lastErr; }
        }

        public System.Threading.WaitHandle AsyncWaitHandle
        {
            get { return null; }
        }

        public bool CompletedSynchronously
        {
            get { return false; }
        }

        public bool IsCompleted
        {
            get { return complete; }
        }

        #endregion
    }

    /// <summary>
    /// Blocks the thread that runs it, which in Processor is the single worker, so every command
    /// queued behind it waits for the full delay.
    /// </summary>
    internal class DelayCommand : CameraCommand
    {
        private int delayTime;

        public DelayCommand(CameraModel model, DelayEventArgs e)
            : base(model)
        {
            this.delayTime = e.DelayTime;
        }

        public override bool execute()
        {
            // Thread.Sleep with 0 only gives up the time slice, -1 waits forever, and other
            // negative values throw ArgumentOutOfRangeException.
            System.Threading.Thread.Sleep(this.delayTime);
            return true;
        }
    }

    public class DelayEventArgs : EventArgs
    {
        public DelayEventArgs(int time)
        {
            this.delayTime = time;
        }

        private int delayTime;

        public int DelayTime
        {
            get { return delayTime; }
        }
    }

    public class ErrorEventArgs : EventArgs
    {
        public ErrorEventArgs(uint errorCode)
        {
            this.errorCode = errorCode;
        }

        private uint errorCode;

        public uint ErrorCode
        {
            get { return errorCode; }
        }
    }

    public class WarningEventArgs : EventArgs
    {
        public WarningEventArgs(uint warningCode)
        {
            this.warningCode = warningCode;
        }

        private uint warningCode;

        public uint WarningCode
        {
            get { return warningCode; }
        }
    }

    internal class ExtendShutDownTimerCommand : CameraCommand
    {
        public ExtendShutDownTimerCommand(CameraModel model)
            : base(model)
        {
        }

        /// <summary>
        /// Calls ExtendShutDownTimer once and returns true whatever the result, so a failure is
        /// reported but never retried.
        /// </summary>
        public override bool execute()
        {
            uint lastErr = Def.EDS_ERR_OK;

            if (lastErr == Def.EDS_ERR_OK)
            {
                lastErr = this.model.ExtendShutDownTimer();
            }
            if (lastErr != Def.EDS_ERR_OK)
            {
                // Busy is raised as a warning rather than an error; LastError still holds it.
                if (lastErr == Def.EDS_ERR_DEVICE_BUSY)
                {
                    this.model.notifyWarning(new WarningEventArgs(lastErr));
                }
                else
                {
                    this.model.notifyError(new ErrorEventArgs(lastErr));
                }
            }
            LastError = lastErr;

            return true;

        }
    }

    /// <summary>
    /// Its CommandType lets Processor.put drop a new request when a queued, not executing,
    /// GetPropertyCommand has the same PropertyID and Param.
    /// </summary>
    internal class GetPropertyCommand : CameraCommand
    {
        public GetPropertyCommand(CameraModel model, PropertyChangedEventArgs e)
            : base(model)
        {
            this.e = e;
        }

        /// <summary>
        /// Shared with the creator: the PropertyID and Param setters write into this object, so
        /// every holder of it sees the change.
        /// </summary>
        private PropertyChangedEventArgs e;

        public uint PropertyID
        {
            get { return this.e.PropertyID; }
            set { this.e.PropertyID = value; }
        }

        public int Param
        {
            get { return this.e.Param; }
            set { this.e.Param = value; }
        }

        public override CommandType CommandType
        {
            get { return CommandType.GetProperty; }
        }

        /// <summary>
        /// Takes the temporary lock, downloads one property or a fixed batch, releases the lock,
        /// then classifies lastErr; each step runs only while lastErr is still OK.
        /// </summary>
        public override bool execute()
        {
            uint propertyID = this.e.PropertyID;
            int param = this.e.Param;
            uint lastErr = Def.EDS_ERR_OK;
            bool lockChanged = false;

            if (lastErr == Def.EDS_ERR_OK)
            {
                lastErr = this.model.TemporaryLock();
            }
            if (lastErr == Def.EDS_ERR_OK)
            {
                // Records that the lock is held, so the unlock below happens exactly when
                // TemporaryLock succeeded; if it fails, nothing is downloaded and no unlock is
                // sent.
                lockChanged = true;
            }

            if (lastErr == Def.EDS_ERR_OK)
            {
                // 65535 selects a batch of nine IDs downloaded in this order with the same param,
                // and the first failure skips the rest. For example, if 1029 fails, 1026 through
                // 262 are not requested and lastErr keeps the code from 1029.
                if (propertyID == 65535)
                {
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadProperty(1024, param);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadProperty(1030, param);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadProperty(1029, param);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadProperty(1026, param);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadProperty(1031, param);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadProperty(1027, param);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadProperty(256, param);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadProperty(1025, param);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadProperty(262, param);
                    }


                }
                else
                {
                    lastErr = this.model.DownloadProperty(propertyID, param);
                }

            }
            if (lockChanged)
            {
                // Runs after failed downloads as well; its return value is ignored, so lastErr
                // still reflects the lock or download step.
                this.model.TemporaryUnLock();
            }
            // OK and code 7 both end without a notification but are still stored in LastError;
            // busy becomes a warning and any other code an error.
            switch (lastErr)
            {
                case Def.EDS_ERR_OK:
                    break;

                case 7:
                    break;

                default:
                    if (lastErr == Def.EDS_ERR_DEVICE_BUSY)
                    {
                        this.model.notifyWarning(new WarningEventArgs(lastErr));
                    }
                    else
                    {
                        this.model.notifyError(new ErrorEventArgs(lastErr));
                    }
                    break;
            }
            LastError = lastErr;

            return true;
        }
    }

    /// <summary>
    /// Same lock, batch and notification pattern as GetPropertyCommand, with a five-ID batch and no
    /// param. Its CommandType stays None, so Processor.put never drops it as a duplicate, and code
    /// 7 is reported as an error here.
    /// </summary>
    internal class GetPropertyDescCommand : CameraCommand
    {

        public GetPropertyDescCommand(CameraModel model, PropertyDescChangedEventArgs e)
            : base(model)
        {
            this.e = e;
        }
        private PropertyDescChangedEventArgs e;

        public override bool execute()
        {
            uint propertyID = this.e.PropertyID;
            uint lastErr = Def.EDS_ERR_OK;
            bool lockChanged = false;

            if (lastErr == Def.EDS_ERR_OK)
            {
                lastErr = this.model.TemporaryLock();
            }
            if (lastErr == Def.EDS_ERR_OK)
            {
                lockChanged = true;
            }

            if (lastErr == Def.EDS_ERR_OK)
            {
                // Stops at the first failing ID; for example, a failure on 1026 leaves 1031
                // unrequested.
                if (propertyID == 65535)
                {
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadPropertyDesc(1024);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadPropertyDesc(1030);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadPropertyDesc(1029);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadPropertyDesc(1026);
                    }
                    if (lastErr == Def.EDS_ERR_OK)
                    {
                        lastErr = this.model.DownloadPropertyDesc(1031);
                    }
                }
                else
                {
                    lastErr = model.DownloadPropertyDesc(propertyID);
                }
            }
            if (lockChanged)
            {
                this.model.TemporaryUnLock();
            }

            if (lastErr != Def.EDS_ERR_OK)
            {
                if (lastErr == Def.EDS_ERR_DEVICE_BUSY)
                {
                    this.model.notifyWarning(new WarningEventArgs(lastErr));
                }
                else
                {
                    this.model.notifyError(new ErrorEventArgs(lastErr));
                }
            }
            LastError = lastErr;

            return true;
        }
    }
}
