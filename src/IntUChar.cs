using System;

public class IntUChar : IDisposable
{
	public int Int;

	public byte[] UChars;

	public IntUChar()
	{
		this.Int = 0;
		// Four bytes, the size of Int, little-endian; Set keeps the two in step.
		this.UChars = new byte[4];
	}

	public IntUChar(byte[] data) : this()
	{
		Set(data);
	}

	/// <summary>
	/// Takes the first four bytes of data (little-endian) into UChars and Int.
	/// </summary>
	public void Set(byte[] data)
	{
		Array.Copy(data, 0, this.UChars, 0, this.UChars.Length);
		this.Int = this.UChars[0] | (this.UChars[1] << 8) | (this.UChars[2] << 16) | (this.UChars[3] << 24);
	}

	public void Set(int value)
	{
		this.Int = value;
		this.UChars[0] = (byte)value;
		this.UChars[1] = (byte)(value >> 8);
		this.UChars[2] = (byte)(value >> 16);
		this.UChars[3] = (byte)(value >> 24);
	}

	private void OnFinalize()
	{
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
