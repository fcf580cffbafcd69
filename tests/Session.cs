using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using BRIRARIA_Lens_Register.Properties;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace BRIRARIA_Lens_Register.Tests
{
    /// <summary>
    /// Runs the program (Program.Main) against the stand-in in stubs/: writes the camera
    /// description, answers every message box (recording its text) and runs the test's steps on
    /// the dialogs in order, each once its condition holds.
    /// </summary>
    internal sealed class Session
    {
        public const uint K331 = 2147484465, K324 = 2147484452, K328 = 2147484456, K405 = 2147484677, EC412 = 1042;

        public readonly string Folder;
        public readonly List<string> Messages = new List<string>();
        /// <summary>The answer to a message box with more than an OK button.</summary>
        public Func<string, DialogResult> Answer = text => DialogResult.Yes;
        private readonly List<KeyValuePair<Func<bool>, Action>> steps = new List<KeyValuePair<Func<bool>, Action>>();
        private int step;
        private bool timedOut;

        public Session(params string[] cameras)
        {
            Folder = Path.Combine(Path.GetTempPath(), "lensreg-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Folder);
            SetCameras(cameras);
            Environment.SetEnvironmentVariable("EDSDK_STUB_CAMERAS", Path.Combine(Folder, "cameras.txt"));
            Directory.CreateDirectory(Path.Combine(Folder, "server"));
            Server = Path.Combine(Folder, "server");
            Environment.SetEnvironmentVariable("EDSLRSC_STUB_CATALOG", null);
            Settings.Default.DloDownloadFolder = Path.Combine(Folder, "downloads");
        }

        /// <summary>
        /// A camera block of the description; decoded is the value CameraFactory decodes to.
        /// </summary>
        public static string Camera(string port, uint decoded, params string[] lines)
        {
            return "[camera]\ndescription = Camera " + port + "\nport = " + port + "\nreserved = " + (824475195u ^ decoded) +
                "\nproduct = Product " + port + "\nfirmware = 1.2.2\nmodel = " + decoded + "\n" + string.Join("\n", lines) + "\n";
        }

        /// <summary>Rewrites the description in one step, as the stand-in reads it while it runs.</summary>
        public void SetCameras(params string[] cameras)
        {
            string path = Path.Combine(Folder, "cameras.txt");
            File.WriteAllText(path + ".new", string.Join("", cameras));
            if (File.Exists(path))
            {
                File.Delete(path);
            }
            File.Move(path + ".new", path);
        }

        public string Server
        {
            set { Environment.SetEnvironmentVariable("EDSLDLR_STUB_SERVER", value); }
        }

        public string Catalogue
        {
            set
            {
                string path = Path.Combine(Folder, "lenses.txt");
                File.WriteAllText(path, value);
                Environment.SetEnvironmentVariable("EDSLRSC_STUB_CATALOG", path);
            }
        }

        public Session When(Func<bool> condition, Action action)
        {
            steps.Add(new KeyValuePair<Func<bool>, Action>(condition, action));
            return this;
        }

        /// <summary>
        /// Runs the action once the lens dialog is Ready and every camera read posted until then
        /// has run, so that no reply reaches a dialog that the action closes.
        /// </summary>
        public Session WhenReady(Action action)
        {
            bool settled = false;
            When(() => Ready, delegate
            {
                Form dialog = Dialog;
                Get<BellaLin.CameraController>(dialog, "cameraController").actionPerformed("delay", new BellaLin.DelayEventArgs(0),
                    result => dialog.BeginInvoke((Action)delegate { settled = true; }));
            });
            return When(() => settled, action);
        }

        /// <summary>The open lens registration dialog, or null.</summary>
        public static BellaLin.LensAdjustSetting Dialog
        {
            get { return Application.OpenForms.OfType<BellaLin.LensAdjustSetting>().FirstOrDefault(f => f.Visible); }
        }

        /// <summary>The lens dialog once its list has been built from the camera's lens list.</summary>
        public static bool Ready
        {
            get { return Dialog != null && Get<CustomControl.LensListView>(Dialog, "lensListView1").SelectedIndex == 0; }
        }

        public static T Get<T>(object owner, string name)
        {
            for (Type type = owner.GetType(); type != null; type = type.BaseType)
            {
                FieldInfo field = type.GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public);
                if (field != null)
                {
                    return (T)field.GetValue(owner);
                }
            }
            throw new MissingFieldException(owner.GetType().Name, name);
        }

        public static void Call(object owner, string method, params object[] args)
        {
            owner.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(owner, args);
        }

        /// <summary>Runs the program until it ends by itself; fails if it does not within a minute.</summary>
        public void Run()
        {
            step = 0;
            UiThread.Invoke(delegate
            {
                Stopwatch watch = Stopwatch.StartNew();
                using (Control invoker = new Control())
                using (System.Windows.Forms.Timer timer = new System.Windows.Forms.Timer())
                {
                    IntPtr handle = invoker.Handle; // BeginInvoke needs it
                    timer.Interval = 50;
                    timer.Tick += delegate { Tick(watch, invoker); };
                    timer.Start();
                    typeof(Form1).Assembly.EntryPoint.Invoke(null, null);
                    // A process of its own would end here. The quit message that Mono's
                    // Application.Exit posts, when no message loop runs, must not end the next
                    // run's dialog.
                    Application.DoEvents();
                }
            });
            Assert.False(timedOut, "the program did not end; messages: " + string.Join(" | ", Messages));
            Assert.True(step == steps.Count, "steps run: " + step + " of " + steps.Count + "; messages: " + string.Join(" | ", Messages));
            steps.Clear();
        }

        private static readonly Type MessageBoxForm = typeof(MessageBox).GetNestedType("MessageBoxForm", BindingFlags.NonPublic);
        private readonly HashSet<Form> answered = new HashSet<Form>();

        private void Tick(Stopwatch watch, Control invoker)
        {
            foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
            {
                if (form.GetType() == MessageBoxForm && form.Visible && answered.Add(form))
                {
                    string text = Get<string>(form, "msgbox_text");
                    Messages.Add(text);
                    MessageBoxButtons buttons = Get<MessageBoxButtons>(form, "msgbox_buttons");
                    form.DialogResult = buttons == MessageBoxButtons.OK ? DialogResult.OK : Answer(text);
                    return;
                }
            }
            if (watch.Elapsed > TimeSpan.FromSeconds(60))
            {
                timedOut = true;
                foreach (Form form in Application.OpenForms.Cast<Form>().ToArray())
                {
                    form.DialogResult = DialogResult.Cancel;
                }
                return;
            }
            if (step < steps.Count && steps[step].Key())
            {
                // Posted, so that a modal loop that the step opens gets this timer's ticks.
                invoker.BeginInvoke(steps[step++].Value);
            }
        }
    }

    /// <summary>
    /// The one thread that all Windows Forms work of the tests runs on.
    /// </summary>
    internal static class UiThread
    {
        private static readonly BlockingCollection<Action> work = new BlockingCollection<Action>();

        static UiThread()
        {
            Thread thread = new Thread(delegate ()
            {
                foreach (Action action in work.GetConsumingEnumerable())
                {
                    action();
                }
            });
            thread.IsBackground = true;
            thread.SetApartmentState(ApartmentState.STA);
            thread.Start();
        }

        public static void Invoke(Action action)
        {
            Exception error = null;
            using (ManualResetEvent done = new ManualResetEvent(false))
            {
                work.Add(delegate
                {
                    try
                    {
                        action();
                    }
                    catch (Exception e)
                    {
                        error = e;
                    }
                    done.Set();
                });
                done.WaitOne();
            }
            if (error != null)
            {
                throw new Exception("on the UI thread: " + error.Message, error);
            }
        }
    }
}
