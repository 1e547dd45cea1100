/*
 * Holds two registry-driven file-system helpers. SetInstallPath stores a path string as a named
 * value under the application's current-user key, and does nothing if that key is missing.
 * WriteShortPathToConfig reads the default value of a machine-wide key as a file path and looks
 * beside that file for exactly one "data" folder holding exactly one DriverData.sqlite. It then
 * overwrites that file's contents with the Win32 short (8.3) form of the given path followed by
 * "DRIVERDATA.SQLITE". Each lookup step quietly stops when its item is missing or ambiguous, and
 * no result is reported to the caller.
 */
using System.IO;
using System.Text;
using System.Runtime.InteropServices;

namespace App.Printing
{
    internal class NativePathHelper
    {
        /// <summary>
        /// Win32 call that writes the short form of an existing path into the buffer and returns
        /// its length; CharSet.Auto selects the wide-character entry point on Unicode Windows.
        /// </summary>
        [DllImport("kernel32.dll", CharSet = CharSet.Auto)]
        static extern int GetShortPathName(
            [MarshalAs(UnmanagedType.LPTStr)]
             string path,
            [MarshalAs(UnmanagedType.LPTStr)]
             System.Text.StringBuilder shortPath,
            int shortPathLength
            );

        internal static void SetInstallPath(string path)
        {
            Microsoft.Win32.RegistryKey key7z = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Dart\\DART Timing Professional", true);
            if (key7z != null)
            {
                key7z.SetValue("Helper_7z", path);
                key7z.Close();
            }
        }

        internal static void WriteShortPathToConfig(string path)
        {
            // Opened read-only under HKEY_LOCAL_MACHINE, so reading needs no elevated rights.
            Microsoft.Win32.RegistryKey local = Microsoft.Win32.Registry.LocalMachine.OpenSubKey("Software");
            Microsoft.Win32.RegistryKey dataFolderLocation = local.OpenSubKey("PTSDATAFOLDER");
            if (dataFolderLocation != null)
            {
                // The key's unnamed default value is expected to hold a full file path, and that
                // file must exist for anything to be written.
                var dataFileInfoName = dataFolderLocation.GetValue("") as string;             
                if (dataFileInfoName != null )
                {
                    FileInfo fi = new FileInfo(dataFileInfoName);
                    if (fi.Exists)
                    {
                        // Searches only the immediate subfolders of the file's directory for the
                        // name "data".
                        DirectoryInfo[] di = fi.Directory.GetDirectories("data");
                        //Should only be one folder called data, but let's be safe
                        if (1 == di.Length)
                        {
                            FileInfo[] q = di[0].GetFiles("DriverData.sqlite");
                            if (1 == q.Length)
                            {
                                FileInfo rightfilename = q[0];              
                                System.Text.StringBuilder shortPath = new System.Text.StringBuilder(255);
                                // The return value is ignored, so an unresolvable path leaves the
                                // builder empty and only the file name is written. The name is
                                // appended with no separator, so the path passed in must end with
                                // a backslash.
                                GetShortPathName(path, shortPath, shortPath.Capacity);
                                shortPath.Append("DRIVERDATA.SQLITE");
                                // Replaces the whole content of the found file with this text.
                                File.WriteAllText(rightfilename.FullName, shortPath.ToString());
                            }
                        }
                    }
                }
                dataFolderLocation.Close();
            }
            local.Close();
        }
    }

}
