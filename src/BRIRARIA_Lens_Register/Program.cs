using System;
using System.Windows.Forms;

namespace BRIRARIA_Lens_Register
{
    static class Program
    {
        /// <summary>
        /// The main entry point: applies the registry's UI culture and runs the session form.
        /// </summary>
        [STAThread]
        static void Main()
        {
            CurrentCulture.GetCurrentCulture(@"SOFTWARE\Selnevel\BRIRARIALensRegistrationTool");

            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            // Form1's Load runs the whole session, with its dialogs' own message loops, and
            // closes the form, so Show returns when the session ends. An outer message loop
            // would outlive an Application.Exit inside Load under Mono.
            using (Form1 form = new Form1())
            {
                form.Show();
            }
        }
    }
}
