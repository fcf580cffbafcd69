/*
 * Runs CameraCommands one at a time on a single background thread, which the first Command set
 * starts. Producers call put, which reorders, merges or drops the new command according to its
 * CommandType. The worker's take waits on the same monitor and removes commands from the head, and
 * a command whose execute returns false goes back through reTry. Setting Active to false ends the
 * main loop, after which the worker runs its shutdown steps unless Terminate was set. All queue
 * and exeCommand changes happen under syncObject.
 */
using System;
using System.Collections.Generic;
using System.Threading;
namespace BellaLin
{
	public class Processor
	{
		private List<CameraCommand> queue = new List<CameraCommand>();
		private volatile bool running = false;
		private volatile bool terminate = false;
		private Thread thread = null;
		private readonly Object syncObject = new Object();
		private CameraCommand captureClosedCommand = null;
		private CameraCommand terminateCommand = null;
		private CameraCommand captureEndCommand = null;

		/// <summary>
		/// The command currently running; put treats it as an extra slot after the last queue
		/// entry.
		/// </summary>
		private CameraCommand exeCommand = null;

		/// <summary>
		/// Any assignment, true or false, sets terminate, which skips the draining and the
		/// terminate command after the loop exits.
		/// </summary>
		public bool Terminate
		{
			set
			{
				terminate = true;
				this.Active = false;
			}
		}

		/// <summary>
		/// Setting false wakes a worker blocked in take, which then returns null even if commands
		/// remain, ending the loop.
		/// </summary>
		public bool Active
		{
			set
			{
				Monitor.Enter(syncObject);
				try
				{
					running = value;
					Monitor.PulseAll(syncObject);
				}
				catch
				{
				}
				finally
				{
					Monitor.Exit(syncObject);
				}
			}
		}

		/// <summary>
		/// start rechecks thread under the lock, so two callers arriving here together still create
		/// one thread.
		/// </summary>
		internal CameraCommand Command
		{
			set
			{
				if (thread == null)
				{
					start();
				}
				put(value);
			}
		}

		public CameraCommand CaptureClosedCommand
		{
			set
			{
				captureClosedCommand = value;
			}
		}

		public CameraCommand TerminateCommand
		{
			set
			{
				this.terminateCommand = value;
			}
		}

		public CameraCommand CaptureEndCommand
		{
			set
			{
				this.captureEndCommand = value;
			}
		}

		public void join()
		{
			if (thread != null)
			{
				thread.Join();
			}
		}
		public bool start()
		{
			Monitor.Enter(syncObject);
			try
			{
				if (thread == null)
				{
					thread = new Thread(new ThreadStart(run));
					thread.IsBackground = true;
					thread.Start();
				}
				return thread != null;
			}
			finally
			{
				Monitor.Exit(syncObject);
			}
		}
		private void run()
		{
			running = true;

			while (running)
			{
				System.Threading.Thread.Sleep(1);
				exeCommand = take();
				if (exeCommand != null)
				{
					bool complete = exeCommand.execute();
					exeCommand.CompleteCallBack(exeCommand.LastError, complete);
					if (!complete)
					{
						reTry(exeCommand);
					}
					else
					{
						exeCommand = null;
					}
				}

			}
			// A stop without terminate runs queued Download commands until captureEndCommand, if
			// any, returns true, then the closed and terminate commands.
			if (!terminate)
			{
				if (!running)
				{
					while (true)
					{
						System.Threading.Thread.Sleep(1);
						// Discards every non-Download command ahead of the first Download. For
						// example, [GetProperty, Download A, SetProperty] yields A and leaves
						// [SetProperty]; the next call drops SetProperty and returns null.
						CameraCommand command = takeTransferCommand();
						if (command != null)
						{
							if (!command.execute())
							{
                                // A failed Download is queued again through put, which appends it,
                                // so this loop picks it up again.
                                this.Command = command;
							}
							command = null;
						}
						else if (captureEndCommand == null || captureEndCommand.execute() == true)
						{
							break;
						}
					}

					if (captureClosedCommand != null)
					{
						captureClosedCommand.execute();
					}

				}

				if (terminateCommand != null)
				{
					terminateCommand.execute();
				}
			}

			running = false;
			// Clearing thread lets a later Command set start a fresh worker.
			thread = null;
			GC.KeepAlive(thread);
		}
		/// <summary>
		/// Download, DownloadEvf, DirectoryObject, UILock and callback commands go to the tail.
		/// Others are scanned from the back, exeCommand first: a matching GetVolumeInfo or
		/// TakePicture, or a matching queued GetProperty, drops the new one. Otherwise it goes
		/// after the last entry that is not Download, DownloadEvf, GetVolumeInfo or UILock, or to
		/// the front if there is none. Example: [SetProperty, Download, Download] plus GetProperty
		/// gives [SetProperty, GetProperty, Download, Download].
		/// </summary>
		private void put(CameraCommand command)
		{
			Monitor.Enter(syncObject);
			try
			{
				bool addOk = false;
				if (command.CommandType != CommandType.Download
					&& command.CommandType != CommandType.DownloadEvf
					&& command.CommandType != CommandType.DirectoryObject
					&& command.CommandType != CommandType.UILock)
				{
					for (int index = queue.Count; index >= 0; index--)
					{
						CameraCommand queueCommand = index == queue.Count ? exeCommand : queue[index];
						if (queueCommand != null)
						{
							if (command.IsCallback())
							{
								break;
							}
							if (command.CommandType == CommandType.DownloadEvf && queueCommand.CommandType == CommandType.DownloadEvf)
							{
								addOk = true;
								break;
							}
							if (command.CommandType == CommandType.GetVolumeInfo && queueCommand.CommandType == CommandType.GetVolumeInfo)
							{
								addOk = true;
								break;
							}
							if (command.CommandType == CommandType.TakePicture && queueCommand.CommandType == CommandType.TakePicture)
							{
								addOk = true;
								break;
							}
							if (command.CommandType == CommandType.GetProperty && queueCommand.CommandType == CommandType.GetProperty &&
								((GetPropertyCommand)command).PropertyID == ((GetPropertyCommand)queueCommand).PropertyID &&
								((GetPropertyCommand)command).Param == ((GetPropertyCommand)queueCommand).Param &&
								queueCommand != this.exeCommand)
							{
								addOk = true;
								break;
							}
							// ReleaseSwitch moves ahead of every entry with a lower numeric
							// CommandType, reaching the front if all are lower; the first entry
							// not lower stops it as in the general case.
							if (command.CommandType == CommandType.ReleaseSwitch && (int)command.CommandType > (int)queueCommand.CommandType)
							{
								if (index == 0)
								{
									queue.Insert(0, command);
									addOk = true;
									break;
								}
							}
							else
							{
								if (index != queue.Count && queueCommand.CommandType != CommandType.Download
									&& queueCommand.CommandType != CommandType.DownloadEvf
									&& queueCommand.CommandType != CommandType.GetVolumeInfo
									&& queueCommand.CommandType != CommandType.UILock)
								{
									// A SetProperty with the same PropertyID and Param as a queued
									// one overwrites that entry's Size and Data instead of being
									// added, so only the latest value is sent.
									if (command.CommandType == CommandType.SetProperty && queueCommand.CommandType == CommandType.SetProperty &&
										((SetPropertyCommand)queueCommand).PropertyID == ((SetPropertyCommand)command).PropertyID &&
										((SetPropertyCommand)queueCommand).Param == ((SetPropertyCommand)command).Param)
									{
										((SetPropertyCommand)queueCommand).Size = ((SetPropertyCommand)command).Size;
										((SetPropertyCommand)queueCommand).Data = ((SetPropertyCommand)command).Data;
										addOk = true;
										break;
									}
									queue.Insert(index + 1, command);
									addOk = true;
									break;
								}
							}
							if (index == 0)
							{
								queue.Insert(0, command);
								addOk = true;
								break;
							}
						}
					}
				}
				if (!addOk)
				{
					queue.Add(command);
				}
				Monitor.PulseAll(syncObject);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(syncObject);
			}
		}
		private CameraCommand take()
		{
			Monitor.Enter(syncObject);
			CameraCommand ret = null;
			try
			{
				// Waits while the queue is empty; once running is false, it returns null without
				// taking anything queued.
				while (queue.Count == 0 && running)
				{
					Monitor.Wait(syncObject);
				}
				if (running)
				{
					ret = queue[0];
					queue.RemoveAt(0);
				}
				// Set under the lock, so that put never sees the previous command as executing.
				exeCommand = ret;
				Monitor.PulseAll(syncObject);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(syncObject);
			}
			return ret;
		}
		/// <summary>
		/// A failed Download or DownloadEvf goes back just before the first queued Download, ahead
		/// of later downloads; anything else is appended.
		/// </summary>
		private void reTry(CameraCommand command)
		{
			Monitor.Enter(syncObject);
			try
			{
				bool addOk = false;
				if (command.CommandType == CommandType.Download || command.CommandType == CommandType.DownloadEvf)
				{
					for (int index = 0; index < queue.Count; index++)
					{
						if (queue[index].CommandType == CommandType.Download)
						{
							queue.Insert(index, command);
							addOk = true;
							break;
						}
					}
				}
				if (!addOk)
				{
					queue.Add(command);
				}
				Monitor.PulseAll(syncObject);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(syncObject);
			}
		}
		private CameraCommand takeTransferCommand()
		{
			Monitor.Enter(syncObject);
			CameraCommand ret = null;
			try
			{
				do
				{
					ret = null;
					if (queue.Count > 0)
					{
						ret = queue[0];
						queue.RemoveAt(0);
					}
					if (ret != null && ret.CommandType == CommandType.Download)
					{
						break;
					}
				} while (ret != null);
			}
			catch
			{
			}
			finally
			{
				Monitor.Exit(syncObject);
			}
			return ret;
		}
	}
}
