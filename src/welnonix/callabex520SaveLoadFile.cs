using System;
using System.Windows.Forms;
using Microsoft.Win32;
using System.Security.Cryptography;
using System.Security.Principal;

namespace welnonix
{
	/// <summary>
	/// Save as&Load file(.info file) class
	/// </summary>
	public class callabex520SaveLoadFile : IDisposable
	{
		/// <summary>workDir path</summary>
		private string workDir;

		/// <summary>Language</summary>
		private LANGUAGE lang;
		
		/// <summary>Text list</summary>
		private string[][] textList;

		/// <summary>cancel flag</summary>
		public bool Cancelled;

		/// <summary>constructor</summary>
		/// <param name="workDir">welnonix files directory</param>
		/// <param name="textList">Text list</param>
		/// <param name="lang">Language</param>
		public callabex520SaveLoadFile(string workDir, string[][] textList, LANGUAGE lang)
		{
			// Only stores the arguments; Cancelled starts false on every new instance.
			this.textList = textList;
			this.lang = lang;
			this.workDir = workDir;
			this.Cancelled = false;
		}

		/// <summary>Release resources</summary>
		/// <param name="disposing">true: called from Dispose</param>
		protected virtual void Dispose(bool disposing)
		{
		}

		/// <summary>Release resources</summary>
		public void Dispose()
		{
			// Dispose(bool) releases nothing here; a subclass can override it, and finalization is
			// suppressed because no finalizer work remains.
			Dispose(true);
			GC.SuppressFinalize(this);
		}

	}
}
