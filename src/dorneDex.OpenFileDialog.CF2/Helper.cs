/*
 * Static fields carry the dialog's result from MainWindow to OpenFileDialog; the helpers look up a
 * MIME type and build indentation strings.
 */
using System;
using System.IO;
using Microsoft.Win32;

namespace dorneDex.OpenFileDialog
{
    class Helper
    {
        public static bool isCancel = false;
        public static String selected_filename = string.Empty;
        #region Helpers
        /// <summary>
        /// Looks up the extension's "Content Type" under HKEY_CLASSES_ROOT, falling back to
        /// "application/unknown" when the key or the value is missing.
        /// </summary>
        public static string getMimeType(string fileName)
        {
            string mimeType = "application/unknown";
            string ext = Path.GetExtension(fileName).ToLower();
            RegistryKey regKey = Registry.ClassesRoot.OpenSubKey(ext);
            if (regKey != null && regKey.GetValue("Content Type") != null)
                mimeType = regKey.GetValue("Content Type").ToString();
            return mimeType;
        }

        public static string PadLeft(int count, String padstring)
        {
            string padded = string.Empty;
            for (int i = 0; i < count; i++)
            {
                padded += padstring;
            }
            return padded;

        }
        #endregion
    }
}
