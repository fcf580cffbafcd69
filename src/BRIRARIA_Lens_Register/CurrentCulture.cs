/*
 * Reads a culture name from a registry key under HKEY_LOCAL_MACHINE and applies it as the current
 * thread's UI culture. It then records in a static flag whether the resulting UI culture is named
 * exactly ko; isNotAntiAlias reports that flag.
 */
using System;
using System.Globalization;
using System.Threading;
using Microsoft.Win32;

namespace BRIRARIA_Lens_Register
{
    class CurrentCulture
    {
        /// <summary>
        /// GetCurrentCulture only ever sets this to true, and only after its culture check.
        /// </summary>
        public static bool NotAntiAlias = false;
        public static void GetCurrentCulture(string keyname)
        {
            try
            {
                string culture = string.Empty;
                RegistryKey registryKey = Registry.LocalMachine.OpenSubKey(keyname);

                if (registryKey != null)
                {
                    culture = (string)registryKey.GetValue("SelectedCulture");

                    registryKey.Close();
                }

                // A missing key or an empty value leaves the thread's UI culture as it was.
                if (!string.IsNullOrEmpty(culture))
                {
                    Thread.CurrentThread.CurrentUICulture = new CultureInfo(culture, false);
                }

                // This check runs even when nothing was read, so it tests whatever UI culture the
                // thread already had. Only the exact name ko matches, not ko-KR.
                if (CultureInfo.CurrentUICulture.Name.CompareTo("ko") == 0)
                {
                    NotAntiAlias = true;
                }
            }
            catch { }
        }

        public static bool isNotAntiAlias()
        {
            return NotAntiAlias;
        }
    }
}
