/*
 * These tests check single rules beneath the dialog: the order in which the Processor queue runs
 * commands, how failed property writes are reported, firmware version parsing, camera discovery
 * and UI locking through EDSDK, button drawing, and the lens capacity. RecordingModel logs each
 * property read and write in Calls instead of touching a camera. TestCommand runs a delegate as a
 * command, so a test decides what a command does and when it finishes. The camera tests set up
 * cameras through Session and then call the factory and list controllers directly.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading;
using BellaLin;
using EDSDKLib;
using Xunit;

namespace BRIRARIA_Lens_Register.Tests
{
    /// <summary>
    /// A model that records what the commands ask of the camera.
    /// </summary>
    internal sealed class RecordingModel : CameraModel
    {
        /// <summary>
        /// Filled from the processor's worker thread, so writes take a lock on the list.
        /// </summary>
        public readonly List<string> Calls = new List<string>();
        /// <summary>
        /// Returned by every UploadProperty call. It is zero unless a test sets it.
        /// </summary>
        public uint UploadError;

        public override uint DownloadProperty(uint propertyID, int param)
        {
            lock (Calls) Calls.Add("get " + propertyID);
            return EDSDK.EDS_ERR_OK;
        }

        public override uint UploadProperty(uint propertyID, int param, int size, object data)
        {
            // The written data is appended as text, so "set 5 b" shows both the property and the
            // value that won.
            lock (Calls) Calls.Add("set " + propertyID + " " + data);
            return UploadError;
        }
    }

    internal sealed class TestCommand : CameraCommand
    {
        private readonly CommandType type;
        private readonly Func<bool> run;

        public TestCommand(CameraModel model, CommandType type, Func<bool> run) : base(model)
        {
            this.type = type;
            this.run = run;
        }

        public override CommandType CommandType
        {
            get { return type; }
        }

        public override bool execute()
        {
            // Returning false asks the processor to run the command again, as
            // CommandAskingToRunAgainIsRetriedAfterItsCallback shows.
            return run();
        }
    }

    public class ProcessorTests
    {
        private readonly RecordingModel model = new RecordingModel();

        /// <summary>Posts the commands while the worker is busy, then lets it run them all.</summary>
        private void PostWhileBusy(params CameraCommand[] commands)
        {
            Processor processor = new Processor();
            ManualResetEvent started = new ManualResetEvent(false), release = new ManualResetEvent(false), done = new ManualResetEvent(false);
            // This first command blocks the worker until release is set, so every command posted
            // below has to wait in the queue.
            processor.Command = new TestCommand(model, CommandType.None, delegate { started.Set(); release.WaitOne(); return true; });
            // Waiting here ensures the worker is already busy before anything else is queued.
            started.WaitOne();
            foreach (CameraCommand command in commands)
            {
                processor.Command = command;
            }
            // Posted after the others, it signals done once the queue has run, and the test fails
            // if that takes longer than five seconds.
            TestCommand last = new TestCommand(model, CommandType.None, () => true);
            last.Complete += delegate { done.Set(); };
            processor.Command = last;
            release.Set();
            Assert.True(done.WaitOne(5000));
        }

        private GetPropertyCommand Get(uint id)
        {
            return new GetPropertyCommand(model, new PropertyChangedEventArgs(id, 0));
        }

        [Fact]
        public void CommandsRunInOrderAndAPendingIdenticalGetPropertyIsDropped()
        {
            PostWhileBusy(Get(2), Get(2), Get(7), Get(2));
            // The second Get(2) is dropped because it repeats the command queued just before it.
            // The last Get(2) is kept because Get(7) sits between it and the earlier one.
            Assert.Equal(new[] { "get 2", "get 7", "get 2" }, model.Calls);
        }

        [Fact]
        public void ReleaseSwitchGoesAheadOfQueuedCommands()
        {
            PostWhileBusy(Get(2), Get(7), new TestCommand(model, CommandType.ReleaseSwitch, delegate { model.Calls.Add("release"); return true; }));
            // The release command was posted last but runs before both queued reads.
            Assert.Equal(new[] { "release", "get 2", "get 7" }, model.Calls);
        }

        [Fact]
        public void PendingSetPropertyTakesTheNewData()
        {
            PostWhileBusy(new SetPropertyCommand(model, new PropertyChangedEventArgs(5, 0, 1, "a")),
                new SetPropertyCommand(model, new PropertyChangedEventArgs(5, 0, 1, "b")));
            // Only one write runs, and it carries the data from the later command.
            Assert.Equal(new[] { "set 5 b" }, model.Calls);
        }

        [Fact]
        public void CommandAskingToRunAgainIsRetriedAfterItsCallback()
        {
            int runs = 0;
            List<bool> completed = new List<bool>();
            // The first run returns false and the second returns true, since ++runs first gives 1
            // and then 2.
            TestCommand command = new TestCommand(model, CommandType.None, () => ++runs == 2);
            ManualResetEvent finished = new ManualResetEvent(false);
            command.Complete += delegate (IAsyncResult result)
            {
                completed.Add(result.IsCompleted);
                if (result.IsCompleted)
                {
                    finished.Set();
                }
            };
            PostWhileBusy(command);
            Assert.True(finished.WaitOne(5000));
            // The callback fires after each run: first with IsCompleted false, and then true on
            // the retry.
            Assert.Equal(new[] { false, true }, completed);
        }

        [Fact]
        public void StopWithoutCaptureEndCommandRunsTheTerminateCommand()
        {
            Processor processor = new Processor();
            ManualResetEvent ran = new ManualResetEvent(false), terminated = new ManualResetEvent(false);
            processor.TerminateCommand = new TestCommand(model, CommandType.None, delegate { terminated.Set(); return true; });
            TestCommand first = new TestCommand(model, CommandType.None, () => true);
            first.Complete += delegate { ran.Set(); };
            processor.Command = first;
            Assert.True(ran.WaitOne(5000));
            // Setting Active to false stops the processor, which then runs TerminateCommand.
            processor.Active = false;
            Assert.True(terminated.WaitOne(5000));
        }
    }

    public class SetPropertyCommandTests
    {
        [Theory]
        [InlineData(129u, "warning")]
        [InlineData(0x61u, "error")]
        public void FailedWriteAnnouncesTheValueReadBack(uint error, string report)
        {
            // LensID starts at 42, and RecordingModel's reads do not change it, so 42 is the value
            // announced after the failed write of 7.
            RecordingModel model = new RecordingModel { UploadError = error, LensID = 42 };
            List<string> events = new List<string>();
            model.PropertyChanged += (sender, e) => events.Add("changed " + e.Data);
            model.Warning += (sender, e) => events.Add("warning " + e.WarningCode);
            model.Error += (sender, e) => events.Add("error " + e.ErrorCode);
            SetPropertyCommand command = new SetPropertyCommand(model, new PropertyChangedEventArgs(EDSDK.PropID_LensID, 0, 4, 7u));
            command.execute();
            // PropertyChanged comes first with the value read back, followed by a warning or an
            // error depending on the code.
            Assert.Equal(new[] { "changed 42", report + " " + error }, events);
            Assert.Equal(error, command.LastError);
        }
    }

    public class CameraModelTests
    {
        [Fact]
        public void FirmwareVersionIsOneDigitAPartAndDecidesCinemaSupport()
        {
            // "1.10.0" becomes 110, one digit for each of its three parts.
            Assert.Equal(110u, new CameraModel { FirmVersion = "1.10.0" }.FirmVersionNum);
            Assert.False(new CameraModelK324 { FirmVersion = "1.2.1" }.IsSupportCinemaLens);
            // Cinema lens support starts at firmware 1.2.2, so 1.2.1 is still refused.
            Assert.True(new CameraModelK324 { FirmVersion = "1.2.2" }.IsSupportCinemaLens);
        }
    }

    /// <summary>
    /// Rules that need a camera of the stand-in.
    /// </summary>
    public class CameraTests : IDisposable
    {
        public CameraTests()
        {
            // xUnit builds a new instance for each test, so the SDK is started and stopped around
            // every test.
            EDSDK.EdsInitializeSDK();
        }

        public void Dispose()
        {
            EDSDK.EdsTerminateSDK();
        }

        /// <summary>Kept, as Form1 keeps it, so that the event handlers it registered stay alive.</summary>
        private CameraFactory factory;

        private CameraFactory Factory(string port)
        {
            CameraListController list = new CameraListController();
            // The port lookup works only on a list that was filled successfully, so the test fails
            // here first if it was not.
            Assert.Equal(EDSDK.EDS_ERR_OK, list.updateConnectedCameraList());
            factory = new CameraFactory(list.findCameraFromPort(port));
            // createObject builds the model whose type the factory picks from the device info.
            factory.createObject();
            return factory;
        }

        [Theory]
        [InlineData(Session.K324, typeof(CameraModelK324))]
        [InlineData(1u, typeof(CameraModelUnknown))]
        public void FactoryDecodesTheModelFromTheDeviceInfo(uint decoded, Type model)
        {
            // The Session is created only so that this camera is connected. It is never run.
            new Session(Session.Camera("usb:1", decoded));
            Assert.IsType(model, Factory("usb:1").CameraModel);
        }

        [Fact]
        public void CameraListFindsEachCameraByItsPortIgnoringCase()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331), Session.Camera("usb:2", Session.K324));
            CameraListController list = new CameraListController();
            list.updateConnectedCameraList();
            EDSDK.EdsDeviceInfo info;
            EDSDK.EdsGetDeviceInfo(list.findCameraFromPort("USB:2"), out info);
            Assert.Equal(new[] { "Camera usb:1", "Camera usb:2" }, list.AddedDeviceList.ConvertAll(device => device.szDeviceDescription));
            Assert.Equal("usb:2", info.szPortName);
            // A port with no camera gives IntPtr.Zero.
            Assert.Equal(IntPtr.Zero, list.findCameraFromPort("usb:3"));

            // A later update lists only the cameras connected since.
            session.SetCameras(Session.Camera("usb:1", Session.K331), Session.Camera("usb:2", Session.K324),
                Session.Camera("usb:3", Session.K324), Session.Camera("usb:4", Session.K324));
            list.updateConnectedCameraList();
            Assert.Equal(new[] { "Camera usb:3", "Camera usb:4" }, list.AddedDeviceList.ConvertAll(device => device.szDeviceDescription));
        }

        [Fact]
        public void UILockBacksOffForASecondAfterBusy()
        {
            new Session(Session.Camera("usb:1", Session.K331, "lock_busy = 1"));
            CameraModel model = Factory("usb:1").CameraModel;
            Thread.Sleep(1100);
            // The first lock meets the busy camera. The second, made at once, is refused as well.
            Assert.Equal(EDSDK.EDS_ERR_DEVICE_BUSY, model.UILock(0));
            Assert.Equal(EDSDK.EDS_ERR_DEVICE_BUSY, model.UILock(0));
            Thread.Sleep(1100);
            // After more than a second has passed, the same call succeeds.
            Assert.Equal(EDSDK.EDS_ERR_OK, model.UILock(0));
        }

        [Fact]
        public void UILockNestsAndAForcedUnlockDropsEveryLevel()
        {
            new Session(Session.Camera("usb:1", Session.K331));
            CameraModel model = Factory("usb:1").CameraModel;
            Thread.Sleep(1100);
            model.UILock(0);
            model.UILock(0);
            model.UIUnLock(false);
            // Each UILock adds one level and an ordinary unlock removes one, so two locks and one
            // unlock leave a count of 1.
            Assert.Equal(1, model.UILockCount);
            Assert.Equal(EDSDK.EDS_ERR_OK, model.UIUnLock(false));
            Assert.Equal(0, model.UILockCount);
            model.UILock(0);
            model.UILock(0);
            // A forced unlock clears both levels at once.
            model.UIUnLock(true);
            Assert.Equal(0, model.UILockCount);
        }
    }

    public class ControlTests
    {
        [Fact]
        public void BitmapButtonDrawsItsTextWithTheDefaultForeColor()
        {
            int darkPixels = 0;
            UiThread.Invoke(delegate
            {
                // A white background makes any dark text pixel stand out.
                using (CustomControl.BitmapButton button = new CustomControl.BitmapButton { Text = "OK", Size = new System.Drawing.Size(80, 30), BackColor = System.Drawing.Color.White })
                using (System.Drawing.Bitmap bitmap = new System.Drawing.Bitmap(80, 30))
                {
                    button.DrawToBitmap(bitmap, new System.Drawing.Rectangle(0, 0, 80, 30));
                    for (int x = 0; x < bitmap.Width; x++)
                    {
                        for (int y = 0; y < bitmap.Height; y++)
                        {
                            // Counts pixels below half brightness. At least one must appear,
                            // otherwise the text was not drawn in a dark colour.
                            darkPixels += bitmap.GetPixel(x, y).GetBrightness() < 0.5f ? 1 : 0;
                        }
                    }
                }
            });
            Assert.NotEqual(0, darkPixels);
        }
    }

    public class LensRuleTests
    {
        [Fact]
        public void CapacityRefusesATickAndAnUnsupportedLensGetsANoteWithoutCount()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331));
            // Sets a catalogue with a capacity of 2 and three lenses. The "Body cap" entry is the
            // one that must get a note instead of being counted.
            session.Catalogue = "version 1\ncapacity 2\nOne|0x1|1|1|0\nTwo|0x2|2|2|0\nBody cap|0x100001|1|3|0\n";
            string refused = null, refusedCounter = null, note = null;
            bool twoTicked = true;
            session.WhenReady(delegate
            {
                JobTests.Tick("One");
                // With One ticked, the tick on Two is refused and the counter stays at 1 / 2.
                JobTests.Tick("Two");
                refused = JobTests.Message;
                refusedCounter = JobTests.Counter;
                twoTicked = JobTests.Item("Two").Checked;
                // Ticking Body cap shows the note and leaves the counter unchanged.
                JobTests.Tick("Body cap");
                note = JobTests.Message + " " + JobTests.Counter;
                Session.Dialog.Close();
            });
            session.Run();
            Assert.Equal(StringTable.MSG_LENS_NO_MORE_ADD, refused);
            Assert.Equal("1 / 2", refusedCounter);
            Assert.False(twoTicked);
            Assert.Equal(StringTable.MSG_NO_NEED_TO_REGISTER + " 1 / 2", note);
        }
    }
}
