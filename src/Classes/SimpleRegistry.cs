/*
 * Stores and reads string values in the current user's registry under a per-application subkey
 * built from the company and product names. Writes report failure by returning false, while reads
 * show the exception in a message box and return null.
 */
using Microsoft.Win32;
using System;
using System.Windows.Forms;

namespace AIM_Controller.Classes
{

    /// <summary>
    /// Simple Registry helper Class
    /// </summary>
    public class SimpleRegistry
    {

        #region Variables ==========================================================

        private static RegistryKey baseKey = Registry.CurrentUser;

        #endregion

        /// <summary>
        /// Return the registry path of the application.
        /// </summary>
        private static string RegistryPath()
        {
            // An empty company or product name is skipped rather than adding an empty segment, so
            // the path is SOFTWARE alone when both are empty.
            string path = @"SOFTWARE";
            if (Application.CompanyName != string.Empty) path = path + @"\" + Application.CompanyName;
            if (Application.ProductName != string.Empty) path = path + @"\" + Application.ProductName;
            return path;
        }

        #region Write ==============================================================

        /// <summary>
        /// CSet a registry value
        /// </summary>
        public static bool Write(string key, string value)
        {
            try
            {
                // CreateSubKey opens the key or creates it if absent. The value name is
                // upper-cased, which Read's unconverted name still matches because registry value
                // names are case-insensitive.
                using (RegistryKey rk = baseKey.CreateSubKey(RegistryPath()))
                    rk.SetValue(key.ToUpper(), value);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }
        #endregion

        #region Read ==============================================================

        /// <summary>
        /// Read a registry value.
        /// </summary>
        public static string Read(string key)
        {
            try
            {
                using (RegistryKey rk = baseKey.OpenSubKey(RegistryPath()))
                {
                    // A missing subkey or a missing value gives null, while a value that is not a
                    // string fails the cast and ends in the catch below.
                    if (rk == null) return null;

                    return (String)rk.GetValue(key);
                }
            }
            catch (Exception e)
            {
                MessageBox.Show(e.ToString());
                return null;
            }
        }

        #endregion

    }
}
