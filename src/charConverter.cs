/*
 * Static helpers turn byte arrays into strings and back using a named code page, with windows-1250
 * as the default or UTF-32. Decoding strips NUL padding, and encoding returns null for null or
 * empty text.
 */
using System;
using System.IO;
using System.Text;

public class charConverter : IDisposable
{
	public charConverter()
	{
	}

	private void OnFinalize()
	{
	}

	public static string bytesToString(byte[] txt)
	{
		return charConverter.bytesToString(txt, "windows-1250");
	}

	public static string bytesToString(byte[] txt, string codepage)
	{
		if (txt != null)
		{
			if (txt.Length != 0)
			{
				MemoryStream stream = new MemoryStream(txt);
				Encoding encoding = Encoding.GetEncoding(codepage);
				StreamReader reader = new StreamReader(stream, encoding);
				// StreamReader follows a byte-order mark over the given encoding; Trim('\0') then
				// removes zero padding, so a 160-byte block holding "Ann" decodes to "Ann".
				return reader.ReadToEnd().Trim('\0');
			}
		}
		return "";
	}

	public static string bytesToStringUTF32(byte[] txt)
	{
		return charConverter.bytesToString(txt, "utf-32");
	}

	public static byte[] stringToBytes(string txt, int demandedLength)
	{
		byte[] result = null;
		// Length is checked in characters before encoding, so with one byte per windows-1250
		// character longer text returns null.
		if (!string.IsNullOrEmpty(txt) && txt.Length > demandedLength)
		{
			return null;
		}
		result = charConverter.stringToBytes(txt, "windows-1250");
		if (result == null)
		{
			result = new byte[0];
		}
		checked
		{
			int length = result.Length;
			// Shorter results are zero-padded: "AB" with demandedLength 5 gives 2 encoded bytes
			// followed by 3 zeros.
			if (length < demandedLength)
			{
				Array.Resize(ref result, demandedLength);
				int i = length;
				if (length < demandedLength)
				{
					do
					{
						result[i] = 0;
						i++;
					}
					while (i < demandedLength);
				}
			}
			return result;
		}
	}

	public static byte[] stringToBytes(string txt)
	{
		return charConverter.stringToBytes(txt, "windows-1250");
	}

	public static byte[] stringToBytes(string txt, string codepage)
	{
		if (!(txt == null))
		{
			if (!string.IsNullOrEmpty(txt))
			{
				return Encoding.GetEncoding(codepage).GetBytes(txt);
			}
		}
		return null;
	}

	public static byte[] stringToBytesUTF32(string txt)
	{
		return charConverter.stringToBytes(txt, "utf-32");
	}

	protected virtual void Dispose(bool disposing)
	{
		if (!disposing)
		{
			OnFinalize();
		}
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
