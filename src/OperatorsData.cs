using System;

public class OperatorsData : IDisposable
{
	public string SurnameName;

	public OperatorsData(byte[] data)
	{
		checked
		{
			// 160 bytes hold 40 UTF-32 characters; any other length gives an empty name.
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

	/// <summary>
	/// SurnameName must be at most 40 characters or CopyTo throws; unused bytes stay zero.
	/// </summary>
	public byte[] ToByteArray()
	{
		byte[] array = new byte[160];
		if (!string.IsNullOrEmpty(this.SurnameName))
		{
			byte[] array2 = charConverter.stringToBytes(this.SurnameName, "utf-32");
			if (array2 != null)
			{
				array2.CopyTo(array, 0);
			}
		}
		return array;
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
