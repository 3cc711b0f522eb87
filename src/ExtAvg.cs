using System;

/// <summary>
/// What an ExtAvg holds: EXT_AVG_AVG until Minimum, Maximum or Average fills it.
/// </summary>
public enum EXT_AVG_TYPE
{
	EXT_AVG_AVG,
	extMinimum,
	extMaximum,
	extAverage
}

public class ExtAvg : IDisposable
{
	public EXT_AVG_TYPE extType;

	public int arrayIndex;

	public int arrayIndexAvgStart;

	public float value;

	public ExtAvg()
	{
		this.extType = EXT_AVG_TYPE.EXT_AVG_AVG;
		// Both indexes start at -1, never a valid array index.
		this.arrayIndex = -1;
		this.arrayIndexAvgStart = -1;
		this.value = 0f;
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
