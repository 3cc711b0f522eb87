using System;
using System.Runtime.InteropServices;

/// <summary>
/// Tested brake, the high four bits of the name's last byte, kept unshifted.
/// </summary>
public enum BRAKE_TYPE
{
	serviceBrake = 0x10,
	parkingBrake = 0x20,
	emergencyBrake = 0x40
}

/// <summary>
/// Sensor type, the low four bits of the name's last byte.
/// </summary>
public enum SENSOR_TYPE
{
}

/// <summary>
/// One meter file: a 4-byte sample count, the 208-byte PomiarInfoFile header from offset 4, an
/// 11-byte name, then count pairs of 4-byte acceleration and force values.
/// </summary>
public class callabex520FileData : IDisposable
{
	public int[] accelsOrig;

	public float[] accels;

	public ExtAvg minAcc;

	public ExtAvg maxAcc;

	public ExtAvg avgAcc;

	public int[] forceOrig;

	public float[] force;

	public ExtAvg minForce;

	public ExtAvg maxForce;

	public DateTime testTime;

	public PomiarInfoFile pomiarInfo;

	public byte[] fileNameOrig;

	public string fileName;

	public BRAKE_TYPE brakeType;

	public SENSOR_TYPE sensorType;

	public callabex520FileData(byte[] data, string fileName)
	{
		// Any rejected input returns early, leaving arrays, statistics and possibly pomiarInfo
		// null or default; callers must check before use.
		if (data != null && data.Length >= 204 && !string.IsNullOrEmpty(fileName))
		{
			this.fileName = fileName;
			byte[] array = new byte[4];
			Array.Copy(data, 0, array, 0, array.Length);
			int num = new IntUChar(array).Int * 8;
			int num2;
			int num3;
			// Two layouts are accepted, told apart only by total length. Example: count 10 gives
			// 80 sample bytes, so 295 bytes puts samples at 215 and the name at 204; 303 bytes
			// puts them at 223 and 212.
			if (data.Length == num + 215)
			{
				num2 = 215;
				num3 = 204;
			}
			else
			{
				if (data.Length != num + 223)
				{
					return;
				}
				num2 = 223;
				num3 = 212;
			}
			byte[] array2 = new byte[208];
			Array.Copy(data, 4, array2, 0, array2.Length);
			PomiarInfoFile info = new PomiarInfoFile();
			pomiarInfo = info;
			if (info.FromByteArray(array2))
			{
				testTime = pomiarInfo.testTime;
				byte[] nameBytes = new byte[11];
				fileNameOrig = nameBytes;
				Array.Copy(data, num3, nameBytes, 0, 11);
				// The name's last byte packs the brake type in the high four bits, kept unshifted,
				// and the sensor type in the low four.
				byte b = fileNameOrig[fileNameOrig.Length - 1];
				brakeType = (BRAKE_TYPE)(b & 240);
				sensorType = (SENSOR_TYPE)(b & 15);
				int count = new IntUChar(array).Int;
				accels = new float[count];
				accelsOrig = new int[count];
				force = new float[count];
				forceOrig = new int[count];
				int num4 = 0;
				int i = num2;
				// The length checks make this loop run exactly count times; with count 0 the
				// sample offset equals the data length and nothing is read.
				if (num2 < data.Length)
				{
					while (true)
					{
						byte[] array3 = new byte[4];
						byte[] array4 = new byte[4];
						Array.Copy(data, i, array3, 0, 4);
						Array.Copy(data, i + 4, array4, 0, 4);
						IntUChar accelValue = new IntUChar(array3);
						IntUChar forceValue = new IntUChar(array4);
						accelsOrig[num4] = accelValue.Int;
						forceOrig[num4] = forceValue.Int;
						// Raw acceleration is in hundredths: 250 becomes 2.5. Force is kept
						// unscaled.
						accels[num4] = (float)accelsOrig[num4] * 0.01f;
						force[num4] = (float)forceOrig[num4];
						num4++;
						i += 8;
						if (i >= data.Length)
						{
							break;
						}
					}
				}
				ExtAvg extAvg = callabex520FileData.Minimum(accels);
				minAcc = extAvg;
				ExtAvg extAvg2 = callabex520FileData.Maximum(accels);
				maxAcc = extAvg2;
				ExtAvg extAvg3 = callabex520FileData.Average(accels);
				avgAcc = extAvg3;
				ExtAvg extAvg4 = callabex520FileData.Minimum(force);
				minForce = extAvg4;
				ExtAvg extAvg5 = Maximum(force);
				maxForce = extAvg5;
				// Only the tested brake receives the peak deceleration; the other two keep -1.
				switch (brakeType)
				{
				case BRAKE_TYPE.serviceBrake:
					pomiarInfo.serviceBrake = maxAcc.value;
					break;
				case BRAKE_TYPE.parkingBrake:
					pomiarInfo.parkingBrake = maxAcc.value;
					break;
				case BRAKE_TYPE.emergencyBrake:
					pomiarInfo.emergencyBrake = maxAcc.value;
					break;
				}
			}
		}
	}

	/// <summary>
	/// Null or empty input returns a new ExtAvg with its initial values. The strict comparison
	/// keeps the first index on ties; Maximum follows the same rules.
	/// </summary>
	public static ExtAvg Minimum(float[] data)
	{
		ExtAvg extAvg = new ExtAvg();
		if (data != null && data.Length > 0)
		{
			extAvg.arrayIndex = 0;
			extAvg.extType = EXT_AVG_TYPE.extMinimum;
			extAvg.value = data[0];
			for (int i = 1; i < data.Length; i++)
			{
				float num = data[i];
				if (num < extAvg.value)
				{
					extAvg.value = num;
					extAvg.arrayIndex = i;
				}
			}
		}
		return extAvg;
	}

	public static ExtAvg Maximum(float[] data)
	{
		ExtAvg extAvg = new ExtAvg();
		if (data != null && data.Length > 0)
		{
			extAvg.arrayIndex = 0;
			extAvg.extType = EXT_AVG_TYPE.extMaximum;
			extAvg.value = data[0];
			for (int i = 1; i < data.Length; i++)
			{
				float num = data[i];
				if (num > extAvg.value)
				{
					extAvg.value = num;
					extAvg.arrayIndex = i;
				}
			}
		}
		return extAvg;
	}

	/// <summary>
	/// Averages only the first run of samples whose magnitude exceeds 0.05, after skipping leading
	/// ones at or below it. Example: [0, 0.02, 1, 3, 2, 0.01, 4] gives 2 over indices 2..4; the
	/// later 4 is ignored.
	/// </summary>
	public static ExtAvg Average(float[] data)
	{
		ExtAvg extAvg = new ExtAvg();
		if (data != null)
		{
			int num = data.Length;
			if (num > 0)
			{
				float num2 = 0f;
				int num3 = 0;
				if (0 < num)
				{
					while (Math.Abs(data[num3]) <= 0.05)
					{
						num3++;
						if (num3 >= data.Length)
						{
							break;
						}
					}
				}
				int num4 = num3;
				if (num3 < data.Length)
				{
					while (Math.Abs(data[num3]) > 0.05)
					{
						num2 += data[num3];
						num3++;
						if (num3 >= data.Length)
						{
							break;
						}
					}
				}
				// When no sample exceeds 0.05, value is 0 and arrayIndex is the last index of the
				// array.
				if (num3 != num4)
				{
					extAvg.value = num2 / (float)(num3 - num4);
				}
				else
				{
					extAvg.value = 0f;
				}
				extAvg.extType = EXT_AVG_TYPE.extAverage;
				// arrayIndex marks the run's last sample and arrayIndexAvgStart its first.
				extAvg.arrayIndex = num3 - 1;
				extAvg.arrayIndexAvgStart = num4;
			}
		}
		return extAvg;
	}

	protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
