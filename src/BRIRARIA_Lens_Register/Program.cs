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
            Application.Run(new Form1());
        }
    }
}
