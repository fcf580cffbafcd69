/*
 * These tests run the whole program through a Session. A test builds the Session from the cameras
 * it should find, registers callbacks with WhenReady or When, and then calls Run. Each callback
 * reads or drives the open dialog and stores what it sees in local variables, and the assertions
 * check those values and session.Messages once Run has returned. The static helpers reach private
 * controls of Session.Dialog by field name through Session.Get and Session.Call, so they work only
 * while a lens dialog is open. LensRuleTests reuses them too.
 */
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using BellaLin;
using CustomControl;
using EDSDKLib;
using Xunit;

namespace BRIRARIA_Lens_Register.Tests
{
    /// <summary>
    /// One test a job of shared/JOBS.md, run the way the program runs.
    /// </summary>
    public class JobTests
    {
        /// <summary>stubs/ of this checkout, found upwards from where the tests run.</summary>
        internal static readonly string Stubs = FindStubs(System.AppDomain.CurrentDomain.BaseDirectory);

        /// <summary>
        /// Climbs one parent folder per call until a folder holding stubs/ is found. Trimming a
        /// trailing '/' makes GetDirectoryName step up to the parent instead of returning the same
        /// folder. If no ancestor has stubs/, the climb reaches the root and ends in an exception
        /// rather than a path.
        /// </summary>
        private static string FindStubs(string folder)
        {
            return Directory.Exists(Path.Combine(folder, "stubs")) ? Path.Combine(folder, "stubs") : FindStubs(Path.GetDirectoryName(folder.TrimEnd('/')));
        }

        internal static LensListView List
        {
            // The field is looked up again on every access, so the helpers always act on whichever
            // dialog is open now, including a dialog that a later Run call opened.
            get { return Session.Get<LensListView>(Session.Dialog, "lensListView1"); }
        }

        internal static ListViewItem Item(string name)
        {
            // Searches the array in the dialog's lensItems field, not the rows List currently
            // shows. It returns null when no entry has exactly this text, and callers that then
            // read .Checked throw.
            return Session.Get<ListViewItem[]>(Session.Dialog, "lensItems").FirstOrDefault(item => item.Text == name);
        }

        internal static string Counter
        {
            // The text reads as "ticked / capacity", for example "2 / 40".
            get { return Session.Get<Label>(Session.Dialog, "labelCounter").Text; }
        }

        internal static string Message
        {
            get { return Session.Get<Label>(Session.Dialog, "labelMessage").Text; }
        }

        /// <summary>Selects the row of the lens and presses Space on it.</summary>
        internal static void Tick(string name)
        {
            // FindIndex matches only the rows currently shown, so it gives -1 when a filter hides
            // the lens.
            List.SelectedIndex = List.Items.FindIndex(item => item.Text == name);
            // OnKeyDown is protected, so it is called through reflection. This sends the key
            // through the list's own handling without needing focus or a real key press.
            Session.Call(List, "OnKeyDown", new KeyEventArgs(Keys.Space));
        }

        internal static void Click(string button)
        {
            // Finds the button by its field name in the dialog, so a renamed field breaks every
            // test that clicks it.
            Session.Get<Button>(Session.Dialog, button).PerformClick();
        }

        internal static string[] Shown()
        {
            // Rows come back in display order, after the current filters have been applied.
            return List.Items.Select(item => item.Text).ToArray();
        }

        [Fact]
        public void Job01_NoCameraShowsTheMessageAndEnds()
        {
            Session session = new Session();
            // With no camera connected, Run returns without any callback, because the program
            // stops after its message.
            session.Run();
            // The test expects exactly one message, and nothing else may be shown.
            Assert.Equal(new[] { StringTable.MSG_NO_SUPPORTED_CAMERA }, session.Messages);
        }

        [Fact]
        public void Job02_OneKnownCameraOpensTheLensDialogAndUnlocks()
        {
            // The lock_busy option makes the camera report busy at first, so opening the dialog
            // has to get past a refused lock.
            Session session = new Session(Session.Camera("usb:1", Session.K331, "lock_busy = 1"));
            string title = null;
            CameraModel model = null;
            int lockCount = 0;
            session.WhenReady(delegate
            {
                title = Session.Dialog.Text;
                model = Session.Get<CameraController>(Session.Dialog, "cameraController").CameraModel;
                // One lock level is held while the dialog is open.
                lockCount = model.UILockCount;
                // Closing the dialog ends this Run, and the assertions below read what the
                // callback stored.
                Session.Dialog.Close();
            });
            session.Run();
            Assert.Equal("BRIRARIA Lens Register - Product usb:1", title);
            Assert.Equal(1, lockCount);
            Assert.Equal("1.2.2", model.FirmVersion);
            Assert.Equal(Session.K331, model.ModelID);
            // The unlock can follow Close rather than happen within it, so the count is polled for
            // up to two seconds instead of being read once.
            Assert.True(Eventually(() => model.UILockCount == 0));
        }

        [Fact]
        public void Job03_SeveralCamerasGoOnWithTheChosenOne()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331), Session.Camera("usb:2", Session.K331));
            string[] rows = null;
            string title = null;
            // The selector is a modal form. Setting its DialogResult closes it and hands the
            // result back to the program, just as pressing its OK button would.
            session.When(() => Application.OpenForms.OfType<CameraSelector>().Any(f => f.Visible), delegate
            {
                CameraSelector selector = Application.OpenForms.OfType<CameraSelector>().First();
                ListBox list = Session.Get<ListBox>(selector, "listBoxCamera");
                rows = list.Items.Cast<string>().ToArray();
                // Index 1 is "Camera usb:2", which is why the expected title ends in usb:2.
                list.SelectedIndex = 1;
                selector.DialogResult = DialogResult.OK;
            });
            session.WhenReady(delegate
            {
                title = Session.Dialog.Text;
                Session.Dialog.Close();
            });
            session.Run();
            Assert.Equal(new[] { "Camera usb:1", "Camera usb:2" }, rows);
            Assert.Equal("BRIRARIA Lens Register - Product usb:2", title);
            // Choosing a camera must show no message at all.
            Assert.Empty(session.Messages);
        }

        [Fact]
        public void Job03_CancelingTheSelectionEndsWithNoMessage()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331), Session.Camera("usb:2", Session.K331));
            session.When(() => Application.OpenForms.OfType<CameraSelector>().Any(f => f.Visible),
                () => Application.OpenForms.OfType<CameraSelector>().First().DialogResult = DialogResult.Cancel);
            session.Run();
            Assert.Empty(session.Messages);
        }

        [Fact]
        public void Job04_UnknownModelShowsTheMessageAndEnds()
        {
            // Model ID 1 matches no known model, so it gets the same message as having no camera
            // at all.
            Session session = new Session(Session.Camera("usb:1", 1));
            session.Run();
            Assert.Equal(new[] { StringTable.MSG_NO_SUPPORTED_CAMERA }, session.Messages);
        }

        [Fact]
        public void Job05_RefusedSessionShowsTheVersionMessage()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331, "session_error = 8225"));
            session.Run();
            // The string table holds backslash-n pairs, and the program shows real newlines, so
            // the expected text is converted the same way.
            Assert.Equal(new[] { StringTable.MSG_NOT_CAMERA_SUPPORT_APP_VERSION.Replace("\\n", "\n") }, session.Messages);
        }

        [Fact]
        public void Job05_SessionThatCannotBeOpenedEndsWithoutLockAttempts()
        {
            // The session_error option makes opening the session fail with this code.
            Session session = new Session(Session.Camera("usb:1", Session.K331, "session_error = 2"));
            System.Diagnostics.Stopwatch watch = System.Diagnostics.Stopwatch.StartNew();
            session.Run();
            // Eleven lock attempts on the unopened camera would take 5.5 seconds.
            Assert.InRange(watch.ElapsedMilliseconds, 0, 4000);
            // This failure ends the run silently.
            Assert.Empty(session.Messages);
        }

        [Fact]
        public void Job06_LensListShowsTheModelsCatalogueWithTheCamerasLenses()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K324));
            // Stores the two named lenses as already registered on the camera at port usb:1,
            // before the program reads this file in Run.
            File.WriteAllText(Path.Combine(session.Folder, "cameras.txt.saved"), "usb:1|names|Macro 100mm f/2.8|Wide Prime 20mm f/2.8\n");
            string[] shown = null, ticked = null;
            bool cinema = false, efs = true;
            string counter = null;
            session.WhenReady(delegate
            {
                shown = Shown();
                // Checked rows come back in list order, which is why Wide Prime comes before Macro
                // in the assertion even though the file lists them the other way round.
                ticked = List.Items.Where(item => item.Checked).Select(item => item.Text).ToArray();
                cinema = Session.Get<Button>(Session.Dialog, "btnCinema").Visible;
                efs = Session.Get<Button>(Session.Dialog, "btnEFS").Enabled;
                counter = Counter;
                Session.Dialog.Close();
            });
            session.Run();
            Assert.Contains("Cinema Prime 35mm T1.5", shown);
            Assert.DoesNotContain("EF-S Zoom 18-55mm f/3.5-5.6", shown);
            Assert.True(cinema);
            Assert.False(efs);
            // Three rows are ticked but the counter reads 2, so one of these ticked rows is not
            // counted against the capacity.
            Assert.Equal(new[] { "Wide Prime 20mm f/2.8", "Macro 100mm f/2.8", "Body Cap Lens 24mm" }, ticked);
            Assert.Equal("2 / 40", counter);
        }

        [Theory]
        [InlineData("EF70-200mm f/2.8L IS III USM", "EF70-200mm f/2.8L IS II,III USM")]
        [InlineData("EF200-400mm f/4L IS USM EXT", "EF200-400mm f/4L IS USM")]
        public void Job07_MountedLensIsTicked(string mounted, string entry)
        {
            // The camera reports a mounted lens whose name differs from the catalogue entry, with
            // "III" or a trailing " EXT", and the dialog must still tick the matching entry.
            Session session = new Session(Session.Camera("usb:1", Session.K331, "lens_name = " + mounted, "lens_id = 999"));
            bool ticked = false;
            string message = null;
            session.WhenReady(delegate
            {
                ticked = Item(entry).Checked;
                message = Message;
                Session.Dialog.Close();
            });
            session.Run();
            Assert.True(ticked);
            // The message names the catalogue entry, not the name the camera reported.
            Assert.Equal(string.Format(StringTable.MSG_LENS_ADDED.Replace("\\n", "\n"), entry), message);
        }

        [Fact]
        public void Job08_FiltersNarrowTheList()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331));
            string[] wideOrMacro = null, typeL = null, noExtenders = null, selectedOnly = null, all = null;
            session.WhenReady(delegate
            {
                // Both category buttons stay pressed together here, and the shown rows must be
                // exactly these five, in this order.
                Click("btnWide");
                Click("btnMacro");
                wideOrMacro = Shown();
                // btnAllLens clears the category filter before the Type L check box is tried.
                Click("btnAllLens");
                Session.Get<CheckBox>(Session.Dialog, "checkBoxTypeL").Checked = true;
                Click("btnExt14");
                Click("btnExt20");
                typeL = Shown();
                // With Type L off again, the rows with extenders still must not appear.
                Session.Get<CheckBox>(Session.Dialog, "checkBoxTypeL").Checked = false;
                noExtenders = Shown();
                // The first click limits the list to ticked lenses. The second click brings back
                // all 14 rows.
                Click("bitmapButtonSelectedOnly");
                selectedOnly = Shown();
                Click("bitmapButtonSelectedOnly");
                all = Shown();
                Session.Dialog.Close();
            });
            session.Run();
            Assert.Equal(new[] { "Wide Prime 20mm f/2.8", "Wide Zoom 16-35mm f/4L", "Macro 100mm f/2.8", "Cinema Prime 35mm T1.5", "Body Cap Lens 24mm" }, wideOrMacro);
            Assert.Equal(new[] { "Wide Zoom 16-35mm f/4L", "Standard Zoom 24-105mm f/4L", "EF70-200mm f/2.8L IS II,III USM", "EF200-400mm f/4L IS USM", "Tele Prime 400mm f/5.6L" }, typeL);
            Assert.DoesNotContain("Tele Prime 400mm f/5.6L +1.4x", noExtenders);
            Assert.DoesNotContain("Tele Prime 400mm f/5.6L +2.0x", noExtenders);
            Assert.Equal(new[] { "Body Cap Lens 24mm" }, selectedOnly);
            Assert.Equal(14, all.Length);
        }

        [Fact]
        public void Job09_TickingAndUntickingFollowTheCount()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331));
            string afterTick = null, afterUntick = null;
            bool ticked = false;
            session.WhenReady(delegate
            {
                // Ticking here goes through the keyboard path. Unticking below goes through the
                // mouse path, so both paths must keep the counter right.
                Tick("Standard Zoom 24-105mm f/4L");
                afterTick = Counter;
                ticked = Item("Standard Zoom 24-105mm f/4L").Checked;
                int row = List.Items.FindIndex(item => item.Text == "Standard Zoom 24-105mm f/4L");
                // The click lands 8 px from the left and 5 px into the row, assuming each row is
                // Font.Height + 8 px tall with no scrolling. With a font height of 15, row 3 gives
                // y = 3 × 23 + 5 = 74.
                Session.Call(List, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 8, row * (List.Font.Height + 8) + 5, 0));
                afterUntick = Counter;
                Session.Dialog.Close();
            });
            session.Run();
            Assert.True(ticked);
            Assert.Equal("2 / 40", afterTick);
            Assert.Equal("0 / 40", afterUntick);
        }

        [Fact]
        public void Job10_OkWritesTheTickedLensesAndCloseLeavesTheCameraAsItWas()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331));
            session.WhenReady(delegate
            {
                Tick("Macro 100mm f/2.8");
                // btnOK writes the ticks to the camera and ends the first Run. The same session
                // object is then run again to open a new dialog against the same camera.
                Click("btnOK");
            });
            session.Run();

            bool macroAfterOk = false, macroAfterClose = true, wideAfterClose = true;
            session.WhenReady(delegate
            {
                macroAfterOk = Item("Macro 100mm f/2.8").Checked;
                Tick("Wide Prime 20mm f/2.8");
                // btnClose leaves this run's tick of Wide Prime unwritten. The third run checks
                // that the camera still holds only what OK wrote.
                Click("btnClose");
            });
            session.Run();
            session.WhenReady(delegate
            {
                macroAfterClose = Item("Macro 100mm f/2.8").Checked;
                wideAfterClose = Item("Wide Prime 20mm f/2.8").Checked;
                Session.Dialog.Close();
            });
            session.Run();
            Assert.True(macroAfterOk);
            Assert.True(macroAfterClose);
            Assert.False(wideAfterClose);
        }

        [Fact]
        public void Job11_NewerLensDataReplacesTheCatalogue()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331));
            // Pointing Server at stubs/server provides newer catalogue data, which the dialog uses
            // instead of its own.
            session.Server = Path.Combine(Stubs, "server");
            string[] shown = null;
            session.WhenReady(delegate
            {
                shown = Shown();
                Session.Dialog.Close();
            });
            session.Run();
            Assert.Contains("Tele Zoom 100-400mm f/4.5-5.6L", shown);
            // Messages from this path carry CRLF line ends, so the expected text adds a newline
            // and then turns every \n into \r\n.
            Assert.Equal(new[] { (string.Format(StringTable.MSG_IS_SUPPORTED, "120") + "\n").Replace("\n", "\r\n") }, session.Messages);
        }

        [Fact]
        public void Job11_UnreachableServerGivesTheErrorAndNoDownloadOffers()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K328));
            // A null Server makes the server unreachable. The lens list must still work from the
            // local catalogue.
            session.Server = null;
            bool ticked = false;
            session.WhenReady(delegate
            {
                Tick("Wide Zoom 16-35mm f/4L");
                ticked = Item("Wide Zoom 16-35mm f/4L").Checked;
                Session.Dialog.Close();
            });
            session.Run();
            Assert.True(ticked);
            // Exactly one message is expected: the server error, and no offer to download.
            Assert.Equal(new[] { StringTable.MSG_SERVER_ERROR }, session.Messages);
        }

        [Fact]
        public void Job12_DloDataIsDownloadedAndUploadedWithTheLens()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K328));
            session.Server = Path.Combine(Stubs, "server");
            string[] lenses = { "Wide Zoom 16-35mm f/4L", "Standard Prime 50mm f/1.8" };
            // A lens counts as downloaded once the progress bar is hidden again and the dloStatus
            // stored in its row's Tag equals 2.
            System.Func<string, bool> downloaded = lens => !Session.Get<ProgressBar>(Session.Dialog, "progressBar1").Visible
                && ((EdsLRSC.EdsLRSCLensInfo)Item(lens).Tag).dloStatus == 2;
            // Each step waits for the previous download to finish, so the two downloads never
            // overlap and OK is pressed only after both are done.
            session.WhenReady(() => Tick(lenses[0]));
            session.When(() => downloaded(lenses[0]), () => Tick(lenses[1]));
            session.When(() => downloaded(lenses[1]), () => Click("btnOK"));
            session.Run();

            uint[] status = null;
            bool[] ticked = null;
            session.WhenReady(delegate
            {
                // Read in a fresh dialog after OK, so these values show the state after the
                // upload.
                status = lenses.Select(lens => ((EdsLRSC.EdsLRSCLensInfo)Item(lens).Tag).dloStatus).ToArray();
                ticked = lenses.Select(lens => Item(lens).Checked).ToArray();
                Session.Dialog.Close();
            });
            session.Run();
            foreach (string lens in lenses)
            {
                Assert.Contains(string.Format(StringTable.MSG_DLO_DATA_DOWNLOAD, lens).Replace("\n", "\r\n"), session.Messages);
            }
            Assert.Equal(new[] { true, true }, ticked);
            // Status 2 after download becomes 1 after the upload.
            Assert.Equal(new[] { 1u, 1u }, status);
            // The saved camera file lists both DLO file IDs in decimal.
            Assert.Contains("|dlo|65537|65538", File.ReadAllText(Path.Combine(session.Folder, "cameras.txt.saved")));
        }

        [Fact]
        public void Job12_UploadReportsALensWhoseDataCannotBeRead()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K328));
            string downloads = Path.Combine(session.Folder, "downloads");
            Directory.CreateDirectory(downloads);
            foreach (string file in new[] { "dlo_65537.bin", "dlo_65538.bin" })
            {
                // Placing the files in the session's downloads folder lets the dialog treat both
                // lenses as already downloaded, with no server needed.
                File.Copy(Path.Combine(Stubs, "server", file), Path.Combine(downloads, file));
            }
            session.WhenReady(delegate
            {
                // The file is deleted only once the dialog is ready, so it is missing only when OK
                // reads it for the upload.
                File.Delete(Path.Combine(downloads, "dlo_65537.bin"));
                Click("btnOK");
            });
            session.Run();
            Assert.Contains(StringTable.MSG_ERROR_OCCURRED, session.Messages);
        }

        [Fact]
        public void Job12_CorruptedDloDataIsRecovered()
        {
            // The dlo_corrupted option makes the camera report corrupted DLO data.
            Session session = new Session(Session.Camera("usb:1", Session.K328, "dlo_corrupted = 1"));
            int items = 0;
            session.WhenReady(delegate
            {
                items = List.Items.Count;
                Session.Dialog.Close();
            });
            session.Run();
            // The corruption message comes first and the format message second, and the dialog
            // then still opens with 13 rows.
            Assert.Equal(new[] { StringTable.MSG_DLO_DATA_CORRUPTED, StringTable.MSG_FORMAT }, session.Messages);
            Assert.Equal(13, items);
        }

        [Fact]
        public void Job13_UnreadableDloStatusClosesWithTheCommunicationError()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K405, "dlo_status_error = 1"));
            // The dialog closes during startup, so no callback is needed to end Run.
            session.Run();
            Assert.Equal(new[] { StringTable.MSG_COMMUNICATION_ERROR }, session.Messages);
        }

        [Fact]
        public void Job14_AutoPowerOffIsPutOffWhileTheDialogIsOpen()
        {
            // The camera is set to power off automatically after a short time, and the test waits
            // beyond that, so it runs for more than eight seconds.
            Session session = new Session(Session.Camera("usb:1", Session.K331, "auto_power_off = 6"));
            System.Diagnostics.Stopwatch open = null;
            bool stillOpen = false;
            CameraModel model = null;
            session.WhenReady(() => open = System.Diagnostics.Stopwatch.StartNew());
            // Passing 8000 ms while the dialog stays connected shows that the power-off was put
            // off. The model is captured here so its events can still be checked after Close.
            session.When(() => open.ElapsedMilliseconds > 8000, delegate
            {
                stillOpen = Message != StringTable.STR_DEVICE_DISCONNECTED;
                model = Session.Get<CameraController>(Session.Dialog, "cameraController").CameraModel;
                Session.Dialog.Close();
            });
            session.Run();
            Assert.True(stillOpen);
            // The closed dialog no longer answers the camera's power events.
            Assert.Null(Session.Get<System.EventHandler>(model, "ShutDown"));
            Assert.Null(Session.Get<WillSoonShutDownEventHandler>(model, "WillSoonShutDown"));
        }

        [Fact]
        public void Job14_DisconnectedCameraTurnsTheMessageRedAndCloses()
        {
            Session session = new Session(Session.Camera("usb:1", Session.K331));
            Color color = Color.Empty;
            // Calling SetCameras with no cameras disconnects the camera while the dialog is open.
            session.WhenReady(() => session.SetCameras());
            // The null check is needed because the condition can be polled while no dialog exists.
            session.When(() => Session.Dialog != null && Message == StringTable.STR_DEVICE_DISCONNECTED,
                () => color = Session.Get<Label>(Session.Dialog, "labelMessage").ForeColor);
            session.Run();
            Assert.Equal(Color.Red, color);
        }

        [Fact]
        public void Job15_FilmStyleSharpnessModelOpensAsymmetryUnsharpMaskSetting()
        {
            Session session = new Session(Session.Camera("usb:1", Session.EC412));
            System.Type type = null;
            session.WhenReady(delegate
            {
                type = Session.Dialog.GetType();
                Session.Dialog.Close();
            });
            session.Run();
            // This model must open a dialog of a different type from the usual lens dialog.
            Assert.Equal(typeof(AsymmetryUnsharpMaskSetting), type);
        }

        [Fact]
        public void Job16_RegistryCultureBecomesTheUICulture()
        {
            const string key = @"SOFTWARE\Selnevel\BRIRARIALensRegistrationTool";
            System.Globalization.CultureInfo before = System.Threading.Thread.CurrentThread.CurrentUICulture;
            // Writing under LocalMachine normally needs administrator rights, so this test needs
            // them too.
            using (Microsoft.Win32.RegistryKey registry = Microsoft.Win32.Registry.LocalMachine.CreateSubKey(key))
            {
                registry.SetValue("SelectedCulture", "ko");
            }
            try
            {
                // Reads SelectedCulture from this key and applies it to the current thread.
                CurrentCulture.GetCurrentCulture(key);
                Assert.Equal("ko", System.Threading.Thread.CurrentThread.CurrentUICulture.Name);
                // Korean turns anti-aliasing off.
                Assert.True(CurrentCulture.isNotAntiAlias());
            }
            finally
            {
                // The finally block removes the key and restores the culture and the static flag,
                // so later tests in the same process are not affected.
                Microsoft.Win32.Registry.LocalMachine.DeleteSubKeyTree(key);
                System.Threading.Thread.CurrentThread.CurrentUICulture = before;
                CurrentCulture.NotAntiAlias = false;
            }
        }

        [Fact]
        public void Job17_DloDownloadDialogShowsEachStateOfTheDownload()
        {
            // No camera is given. The session serves only for its folder and its server setting.
            Session session = new Session();
            Directory.CreateDirectory(Path.Combine(session.Folder, "downloads"));
            // The loader saves into this folder, which is where the assertion below looks for the
            // file.
            EdsLDLR.EdsLdlrSetSaveFolder(Path.Combine(session.Folder, "downloads"));
            session.Server = Path.Combine(Stubs, "server");
            string[] texts = new string[2];
            bool downloaded = false;
            // The dialog needs a UI thread and a message loop, so everything runs through
            // UiThread.Invoke and ShowDialog.
            UiThread.Invoke(delegate
            {
                using (DloDownloadProgressDlg dialog = new DloDownloadProgressDlg())
                using (Timer timer = new Timer())
                {
                    Label label = Session.Get<Label>(dialog, "label1");
                    Button button = Session.Get<Button>(dialog, "buttonOK");
                    // File ID 0x10001 is 65537, which ties it to dlo_65537.bin on the server and
                    // on disk.
                    dialog.SetLensTable("Wide Zoom 16-35mm f/4L", 0x10001);
                    dialog.ActionList = new System.Collections.Generic.List<EdsLDLR.EdsDloAction>
                    {
                        new EdsLDLR.EdsDloAction { action = EdsLDLR.UPDATE_ACTION.ACTION_DOWNLOAD, fileID = 0x10001 }
                    };
                    // Polls every 20 ms, because ShowDialog blocks this code until the dialog
                    // closes.
                    timer.Interval = 20;
                    timer.Tick += delegate
                    {
                        if (label.Text.StartsWith(StringTable.MSG_DOWNLOAD_NOW))
                        {
                            // While the download runs, the button reads Cancel, and that is
                            // recorded together with the label.
                            texts[0] = label.Text + "|" + button.Text;
                        }
                        if (button.Text == StringTable.STR_OK)
                        {
                            texts[1] = label.Text;
                            // The timer is stopped before the click so that a later tick cannot
                            // click again on a closed dialog.
                            timer.Stop();
                            button.PerformClick();
                        }
                    };
                    timer.Start();
                    dialog.ShowDialog();
                    // Checked after ShowDialog returns, which is once the OK click has closed the
                    // dialog.
                    downloaded = File.Exists(Path.Combine(session.Folder, "downloads", "dlo_65537.bin"));
                }
            });
            Assert.Equal(StringTable.MSG_DOWNLOAD_NOW + "Wide Zoom 16-35mm f/4L|Cancel", texts[0]);
            Assert.Equal(StringTable.MSG_FINISH + "Wide Zoom 16-35mm f/4L", texts[1]);
            Assert.True(downloaded);
        }

        internal static bool Eventually(System.Func<bool> condition)
        {
            // Polls the condition for up to two seconds and returns false if it never becomes
            // true.
            return System.Threading.SpinWait.SpinUntil(condition, 2000);
        }
    }
}
