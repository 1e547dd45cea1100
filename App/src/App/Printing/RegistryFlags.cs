/*
 * Reports whether the application is enabled by reading an "Enabled" value under the current-user
 * key on each access; a missing key or value counts as enabled, and any non-zero number also does.
 */
using Microsoft.Win32;

namespace App.Printing
{
    public class RegistryFlags
    {
        static public bool IsEnabled
        {
            get
            {
                int enabled = 1;
                Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Dart\\DART Timing Professional");
                if (rk != null)
                {
                    // The cast requires a DWORD; a value stored as text makes this throw
                    // InvalidCastException.
                    enabled = (int)rk.GetValue("Enabled", 1);
                    rk.Close();
                }
                return enabled != 0;
            }
        }
    }
}
