using System;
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
