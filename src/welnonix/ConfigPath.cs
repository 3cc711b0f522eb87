using System;
using System.IO;
using System.Security.Principal;
using System.Security.AccessControl;
using Microsoft.Win32;
using System.Windows.Forms;

namespace welnonix
{
    /// <summary>
    /// Holds no state; Dispose(bool) is empty, so disposing only suppresses finalization and lets
    /// the class sit in a using block.
    /// </summary>
    public class ConfigPath : IDisposable
    {
        /// <summary>constructor</summary>
        public ConfigPath()
        {
        }

        /// <summary>Full path of the station file (station record, then one record per
        /// inspector) in a welnonix folder under the user's application data folder, created
        /// when missing.</summary>
        /// <returns>station file path</returns>
        public static string Get()
        {
            string dir = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData), "welnonix");
            Directory.CreateDirectory(dir);
            return Path.Combine(dir, "station.dat");
        }

        /// <summary>Release resources</summary>
        /// <param name="disposing">true: called from Dispose</param>
        protected virtual void Dispose(bool disposing)
        {
        }

        /// <summary>Release resources</summary>
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
