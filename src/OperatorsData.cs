/*
 * Holds one operator's name and converts it to and from a fixed 160-byte UTF-32 block; input of
 * any other length or null yields an empty name.
 */
using System;

public class OperatorsData : IDisposable
{
	public string SurnameName;

	public OperatorsData(byte[] data)
	{
		checked
		{
			if (data != null && data.Length == 160)
			{
				this.SurnameName = charConverter.bytesToString(data, "utf-32");
			}
			else
			{
				this.SurnameName = "";
			}
		}
	}

	public OperatorsData(string operData)
	{
		this.SurnameName = operData;
	}

	public OperatorsData()
	{
		this.SurnameName = "";
	}

	private void OnFinalize()
	{
	}

	public byte[] ToByteArray()
	{
		byte[] result = new byte[160];
		if (!string.IsNullOrEmpty(this.SurnameName))
		{
			// A name that encodes past 160 bytes, such as 41 BMP characters at 4 bytes each (164
			// bytes), makes CopyTo throw.
			byte[] nameBytes = charConverter.stringToBytes(this.SurnameName, "utf-32");
			if (nameBytes != null)
			{
				nameBytes.CopyTo(result, 0);
			}
		}
		return result;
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
