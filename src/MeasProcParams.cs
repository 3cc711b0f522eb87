using System;

/// <summary>
/// Limits of one vehicle row and brake type in ProcParams.vehsParams.
/// </summary>
public class MeasProcParams
{
	/// <summary>
	/// Maximal acceptable force, indexed as [LAUNCH_TYPE_ENUM][LEVER_TYPE_ENUM].
	/// </summary>
	public int[][] maxAcceptForce;

	/// <summary>
	/// Efficiency coefficient (%), indexed by FIRST_REG_DATE_ENUM.
	/// </summary>
	public int[] efficiencyCoef;

	public MeasProcParams()
	{
		this.maxAcceptForce = new int[][] { new int[2], new int[2] };
		this.efficiencyCoef = new int[4];
	}

	/// <summary>
	/// Forces: foot with pedal, foot with lever, hand with pedal, hand with lever. Coefficients:
	/// one per registration period, in FIRST_REG_DATE_ENUM order.
	/// </summary>
	public MeasProcParams(int footPedal, int footLever, int handPedal, int handLever,
		int coefBis1993, int coef1994To1998, int coef1999To2010, int coefNach2010)
	{
		this.maxAcceptForce = new int[][] { new int[] { footPedal, footLever }, new int[] { handPedal, handLever } };
		this.efficiencyCoef = new int[] { coefBis1993, coef1994To1998, coef1999To2010, coefNach2010 };
	}
}
