/*
 * Keeps one user name and password in static fields that the static constructor loads once from a
 * binary value under the application's key in HKEY_CURRENT_USER. The stored value is the UTF-8
 * text "username|password" encrypted with TripleDES, using the default CBC mode and PKCS7 padding
 * of TripleDESCryptoServiceProvider. SaveCredentials encrypts and writes a new value, and
 * ClearCredentials writes an empty one. Both then update the cached fields, so the properties
 * reflect the registry without another read. Because loading happens in the static constructor,
 * any failure there surfaces on first use of the class as a TypeInitializationException, and the
 * type then stays unusable for the process.
 */
using System;
using System.Security.Cryptography;
using Microsoft.Win32;

namespace App.Printing
{
    /// <summary>
    /// Uses TripleDES to encode/decode the stored credentials. We are simply using this
    /// to make sure that we don't keep clear text passwords in the registry.
    /// </summary>
    public class CredentialStore
    {
        /// <summary>
        /// Cached plain-text values; both stay empty strings until a stored value decrypts and
        /// contains the separator, or until a save succeeds.
        /// </summary>
        static private string _Username;
        static private string _Password;
        /// <summary>
        /// Encryption and decryption read the same key and IV, so a value saved with one pair fails
        /// to decrypt under another, and the static constructor then throws.
        /// </summary>
        static private byte[] _Key;
        static private byte[] _IV;
        /// <summary>
        /// Becomes true only after a successful parse or save, and false again after a clear;
        /// HasCredentials exposes it.
        /// </summary>
        static private bool _fRegistryConfigurationIsValid;

        static CredentialStore()
        {
            _Username = string.Empty;
            _Password = string.Empty;

            // Our key and IV values have to be exactly 24 and 8 bytes, respectively, in order for it to work

            // Placeholder values; supply the deployment's own key and IV.
            _Key = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18, 19, 20, 21, 22, 23, 24 };
            _IV = new byte[] { 1, 2, 3, 4, 5, 6, 7, 8 };
            _fRegistryConfigurationIsValid = false;

            // Opened read-only; only the two methods below open the key for writing.
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Dart\\DART Timing Professional");

            if (rk == null)
            {
                // Thrown from the static constructor, so a missing key makes every member of this
                // class unusable for the rest of the process.
                throw new RegistryDataException("HKEY_CURRENT_USER/Software/Dart/DART Timing Professional", false);
            }

            // Reading assumes a binary value. An empty array, which ClearCredentials writes, falls
            // through the length check and is treated as no credentials.
            byte[] secureCredentials = (byte[])rk.GetValue("UniqueFingerprint", null);
            if ( secureCredentials != null && secureCredentials.Length > 0 )
            {
                TripleDESCryptoServiceProvider tdcrypt = new TripleDESCryptoServiceProvider();
                tdcrypt.Key = _Key;
                tdcrypt.IV = _IV;
                ICryptoTransform tdDecryptor = tdcrypt.CreateDecryptor();

                // Decrypts the whole value in one call. Wrong key material or damaged data throws
                // CryptographicException from here.
                byte[] decryptedBytes = tdDecryptor.TransformFinalBlock(secureCredentials, 0, secureCredentials.Length);
                string credentials = System.Text.Encoding.UTF8.GetString(decryptedBytes);
                // The split is at the first '|', so a user name cannot contain one but a password
                // can: "bob|a|b" gives user "bob" and password "a|b". Text without any '|' leaves
                // the fields empty and HasCredentials false.
                int ii = credentials.IndexOf('|');
                if (ii >= 0)
                {
                    _Username = credentials.Substring(0, ii);
                    _Password = credentials.Substring(ii + 1);
                    _fRegistryConfigurationIsValid = true;
                }
            } 
            rk.Close();
        }

        static public string UserName
        {
            get { return _Username; }
        }

        static public string Password
        {
            get { return _Password; }
        }

        static public bool HasCredentials
        {
            get { return _fRegistryConfigurationIsValid; }
        }

        /// <summary>
        /// Encrypts the user name and password and stores them in the registry for future sessions.
        /// </summary>
        static public void SaveCredentials( string username, string password )
        {
            // Builds the same "username|password" layout that the static constructor splits apart.
            string concatenated = String.Format("{0}|{1}", username, password);
            byte[] concatenatedBytes = System.Text.Encoding.UTF8.GetBytes(concatenated);

            TripleDESCryptoServiceProvider tdcrypt = new TripleDESCryptoServiceProvider();
            tdcrypt.Key = _Key;
            tdcrypt.IV = _IV;
            ICryptoTransform tdEncryptor = tdcrypt.CreateEncryptor();
            byte[] encryptedBytes = tdEncryptor.TransformFinalBlock(concatenatedBytes, 0, concatenatedBytes.Length);

            // Opened writable. If the key is missing, nothing is written and the cached values and
            // flag stay as they were, with no error raised.
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Dart\\DART Timing Professional", true);
            if (rk != null)
            {
                rk.SetValue("UniqueFingerprint", encryptedBytes);
                rk.Close();
                // The cache is updated only after the registry write, so the properties never
                // claim values that were not stored.
                _fRegistryConfigurationIsValid = true;
                _Username = username;
                _Password = password;
            }
        }

        static public void ClearCredentials()
        {
            Microsoft.Win32.RegistryKey rk = Microsoft.Win32.Registry.CurrentUser.OpenSubKey("Software\\Dart\\DART Timing Professional", true);
            if (rk != null)
            {
                // Writes an empty array instead of deleting the value; the length check on load
                // treats this as no stored credentials.
                rk.SetValue("UniqueFingerprint", new byte[] { });
                rk.Close();
                _fRegistryConfigurationIsValid = false;
                _Username = string.Empty;
                _Password = string.Empty;
            }
        }
    }
}
