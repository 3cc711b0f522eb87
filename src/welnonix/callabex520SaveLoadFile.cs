using System;
using System.IO;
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

		/// <summary>Save as: writes fileData into the file chosen in workDir, in the layout with
		/// samples at 223 (an older 215-layout file is written in this one too)</summary>
		/// <param name="fileData">Data to be saved</param>
		public void saveData(callabex520FileData fileData)
		{
			using (SaveFileDialog saveFileDialog = new SaveFileDialog())
			{
				saveFileDialog.InitialDirectory = workDir;
				saveFileDialog.FileName = Path.GetFileName(fileData.fileName);
				saveFileDialog.Title = textList[7][(int)lang];
				if (saveFileDialog.ShowDialog() != DialogResult.OK)
				{
					// Nothing is written.
					Cancelled = true;
					return;
				}
				try
				{
					// The whole file is built first, so a field that does not fit its slot leaves the
					// file on disk as it was.
					MemoryStream ms = new MemoryStream();
					IntUChar value = new IntUChar();
					value.Set(fileData.accelsOrig.Length);
					ms.Write(value.UChars, 0, value.UChars.Length);
					byte[] header = fileData.pomiarInfo.ToByteArray();
					ms.Write(header, 0, header.Length);
					ms.Write(fileData.fileNameOrig, 0, fileData.fileNameOrig.Length);
					for (int i = 0; i < fileData.accelsOrig.Length; i++)
					{
						value.Set(fileData.accelsOrig[i]);
						ms.Write(value.UChars, 0, value.UChars.Length);
						value.Set(fileData.forceOrig[i]);
						ms.Write(value.UChars, 0, value.UChars.Length);
					}
					File.WriteAllBytes(saveFileDialog.FileName, ms.ToArray());
				}
				catch (Exception)
				{
					MessageBox.Show(textList[119][(int)lang], textList[16][(int)lang], MessageBoxButtons.OK, MessageBoxIcon.Error);
				}
			}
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
