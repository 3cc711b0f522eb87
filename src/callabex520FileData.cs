/*
 * Parses one measurement file: a 4-byte sample count, the 208-byte test header read by
 * PomiarInfoFile, an 11-byte name whose last byte encodes brake and sensor type, then 8 bytes per
 * sample holding acceleration and force. The constructor fills the sample arrays, computes
 * extremes and an average with the static helpers, and copies the maximum acceleration into the
 * header's matching brake field.
 */
using System;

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
		if (data != null && data.Length >= 204 && !string.IsNullOrEmpty(fileName))
		{
			this.fileName = fileName;
			byte[] countBytes = new byte[4];
			Array.Copy(data, 0, countBytes, 0, countBytes.Length);
			int sampleBytes = new IntUChar(countBytes).Int * 8;
			int samplesOffset;
			int nameOffset;
			// The file length must fit one of two layouts exactly, count*8 + 215 or count*8 + 223.
			// For example, 100 samples need 1015 or 1023 bytes; any other length returns early
			// with pomiarInfo and the sample arrays left null.
			if (data.Length == sampleBytes + 215)
			{
				samplesOffset = 215;
				nameOffset = 204;
			}
			else
			{
				if (data.Length != sampleBytes + 223)
				{
					return;
				}
				samplesOffset = 223;
				nameOffset = 212;
			}
			byte[] headerBytes = new byte[208];
			Array.Copy(data, 4, headerBytes, 0, headerBytes.Length);
			pomiarInfo = new PomiarInfoFile();
			if (pomiarInfo.FromByteArray(headerBytes))
			{
				testTime = pomiarInfo.testTime;
				fileNameOrig = new byte[11];
				Array.Copy(data, nameOffset, fileNameOrig, 0, 11);
				byte nameLastByte = fileNameOrig[fileNameOrig.Length - 1];
				// Example: a last byte of 0x23 gives brakeType 0x20 (parkingBrake) and sensorType
				// 3. A high nibble other than 0x10, 0x20 or 0x40 matches no case in the switch
				// below, so no brake result is set.
				brakeType = (BRAKE_TYPE)(nameLastByte & 240);
				sensorType = (SENSOR_TYPE)(nameLastByte & 15);
				int count = new IntUChar(countBytes).Int;
				accels = new float[count];
				accelsOrig = new int[count];
				force = new float[count];
				forceOrig = new int[count];
				int sample = 0;
				int i = samplesOffset;
				// With zero samples the length equals samplesOffset, so the loop is skipped and
				// the arrays stay empty; otherwise the exact-length check makes the loop run once
				// per sample.
				if (samplesOffset < data.Length)
				{
					while (true)
					{
						byte[] accelBytes = new byte[4];
						byte[] forceBytes = new byte[4];
						Array.Copy(data, i, accelBytes, 0, 4);
						Array.Copy(data, i + 4, forceBytes, 0, 4);
						IntUChar accelValue = new IntUChar(accelBytes);
						IntUChar forceValue = new IntUChar(forceBytes);
						accelsOrig[sample] = accelValue.Int;
						forceOrig[sample] = forceValue.Int;
						// Raw acceleration is scaled by 0.01, so a stored 523 becomes 5.23; force
						// is kept unscaled.
						accels[sample] = accelsOrig[sample] * 0.01f;
						force[sample] = forceOrig[sample];
						sample++;
						i += 8;
						if (i >= data.Length)
						{
							break;
						}
					}
				}
				minAcc = Minimum(accels);
				maxAcc = Maximum(accels);
				avgAcc = Average(accels);
				minForce = Minimum(force);
				maxForce = Maximum(force);
				// Only the tested brake's float is replaced; the other two keep -1.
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
				if (data[i] < extAvg.value)
				{
					extAvg.value = data[i];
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
				if (data[i] > extAvg.value)
				{
					extAvg.value = data[i];
					extAvg.arrayIndex = i;
				}
			}
		}
		return extAvg;
	}

	/// <summary>
	/// Averages only the first run of samples whose magnitude exceeds 0.05, after skipping leading
	/// values at or below that limit; the run ends at the next near-zero sample. Example: [0, 0.02,
	/// 1.0, 2.0, 0.01, 3.0] gives start 2, end 4, value 1.5 and arrayIndex 3. If no sample exceeds
	/// 0.05, value is 0 and start equals the length.
	/// </summary>
	public static ExtAvg Average(float[] data)
	{
		ExtAvg extAvg = new ExtAvg();
		if (data != null)
		{
			int length = data.Length;
			if (length > 0)
			{
				float sum = 0f;
				int end = 0;
				if (0 < length)
				{
					while (Math.Abs(data[end]) <= 0.05)
					{
						end++;
						if (end >= data.Length)
						{
							break;
						}
					}
				}
				int start = end;
				if (end < data.Length)
				{
					while (Math.Abs(data[end]) > 0.05)
					{
						sum += data[end];
						end++;
						if (end >= data.Length)
						{
							break;
						}
					}
				}
				if (end != start)
				{
					extAvg.value = sum / (end - start);
				}
				else
				{
					extAvg.value = 0f;
				}
				extAvg.extType = EXT_AVG_TYPE.extAverage;
				extAvg.arrayIndex = end - 1;
				extAvg.arrayIndexAvgStart = start;
			}
		}
		return extAvg;
	}

	protected virtual void Dispose(bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
