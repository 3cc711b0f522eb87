using System;

public class IntUChar : IDisposable
{
	public int Int;

	public byte[] UChars;

	public IntUChar()
	{
		this.Int = 0;
		// Four bytes, the size of Int; this class does not keep the two in step.
		byte[] array = new byte[4];
		array[0] = 0;
		array[1] = 0;
		array[2] = 0;
		array[3] = 0;
		this.UChars = array;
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
