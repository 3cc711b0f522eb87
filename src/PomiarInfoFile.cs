/*
 * Holds the header of one brake test (time, vehicle data, diagnoser, brake result texts and
 * several coded settings) and converts it to and from a fixed byte layout. ToByteArray writes the
 * fields in a fixed order and FromByteArray reads them back in that same order, so the two methods
 * must be changed together. Text fields have fixed widths and are decoded as windows-1250 on read.
 * The seven IntUChar fields go through their own UChars buffers. callabex520FileData fills an
 * instance from bytes 4 to 211 of a measurement file and then overwrites one of the float brake
 * results.
 */
using System;

public class PomiarInfoFile : IDisposable
{
	/// <summary>
	/// Set to the current local time on construction; FromByteArray replaces it with the parsed
	/// header date and time, or with DateTime.MinValue when parsing fails.
	/// </summary>
	public DateTime testTime;

	public string vrn;

	public IntUChar VehKind;

	public string vehMark;

	public string vehModel;

	public string regYear;

	public string vehDist;

	public IntUChar Diagnoser;

	public string drvVar;

	public float emergencyBrake;

	public float parkingBrake;

	public float serviceBrake;

	public string emergencyBrakeTxt;

	public string parkingBrakeTxt;

	public string serviceBrakeTxt;

	public IntUChar pressureW;

	public IntUChar FirstVehReg;

	public IntUChar LaunchType;

	public IntUChar LeverType;

	public IntUChar testKind;

	public PomiarInfoFile()
	{
		testTime = DateTime.Now;
		vrn = "";
		VehKind = new IntUChar();
		vehMark = "";
		vehModel = "";
		regYear = "";
		vehDist = "";
		Diagnoser = new IntUChar();
		drvVar = "";
		// -1 marks a brake with no result; callabex520FileData overwrites only the brake it measured.
		// These floats are not part of the byte layout, only the Txt strings are.
		emergencyBrake = -1f;
		parkingBrake = -1f;
		serviceBrake = -1f;
		emergencyBrakeTxt = "";
		parkingBrakeTxt = "";
		serviceBrakeTxt = "";
		pressureW = new IntUChar();
		FirstVehReg = new IntUChar();
		testKind = new IntUChar();
		LeverType = new IntUChar();
		LaunchType = new IntUChar();
	}

	public byte[] ToByteArray()
	{
		// Date and time use the current culture's short formats, so the written text depends on
		// the writing machine's culture, and whether TryParse in FromByteArray can read it back
		// depends on the reading machine's culture.
		byte[] dateBytes = charConverter.stringToBytes(testTime.ToShortDateString(), 11);
		byte[] timeBytes = charConverter.stringToBytes(testTime.ToShortTimeString(), 6);
		byte[] vrnBytes = charConverter.stringToBytes(vrn, 11);
		byte[] vehMarkBytes = charConverter.stringToBytes(vehMark, 40);
		byte[] vehModelBytes = charConverter.stringToBytes(vehModel, 40);
		byte[] regYearBytes = charConverter.stringToBytes(regYear, 20);
		byte[] vehDistBytes = charConverter.stringToBytes(vehDist, 8);
		byte[] drvVarBytes = charConverter.stringToBytes(drvVar, 11);
		byte[] emergencyBrakeBytes = charConverter.stringToBytes(emergencyBrakeTxt, 11);
		byte[] parkingBrakeBytes = charConverter.stringToBytes(parkingBrakeTxt, 11);
		byte[] serviceBrakeBytes = charConverter.stringToBytes(serviceBrakeTxt, 11);
		// The size sums every part, though in the reverse of the writing order. FromByteArray
		// accepts only 208 bytes: the eleven text fields take 180 of them
		// (11+6+11+40+40+20+8+11+11+11+11), which leaves 28 for the seven IntUChar fields.
		byte[] result = new byte[LeverType.UChars.Length + LaunchType.UChars.Length + testKind.UChars.Length + FirstVehReg.UChars.Length + pressureW.UChars.Length + Diagnoser.UChars.Length + VehKind.UChars.Length + serviceBrakeBytes.Length + parkingBrakeBytes.Length + emergencyBrakeBytes.Length + drvVarBytes.Length + vehDistBytes.Length + regYearBytes.Length + vehModelBytes.Length + vehMarkBytes.Length + vrnBytes.Length + timeBytes.Length + dateBytes.Length];
		// Each part is copied at the running index, which then advances by that part's length; the
		// order of these steps defines the layout.
		dateBytes.CopyTo(result, 0);
		int index = dateBytes.Length;
		timeBytes.CopyTo(result, index);
		index += timeBytes.Length;
		vrnBytes.CopyTo(result, index);
		index += vrnBytes.Length;
		VehKind.UChars.CopyTo(result, index);
		index += VehKind.UChars.Length;
		vehMarkBytes.CopyTo(result, index);
		index += vehMarkBytes.Length;
		vehModelBytes.CopyTo(result, index);
		index += vehModelBytes.Length;
		regYearBytes.CopyTo(result, index);
		index += regYearBytes.Length;
		vehDistBytes.CopyTo(result, index);
		index += vehDistBytes.Length;
		Diagnoser.UChars.CopyTo(result, index);
		index += Diagnoser.UChars.Length;
		drvVarBytes.CopyTo(result, index);
		index += drvVarBytes.Length;
		emergencyBrakeBytes.CopyTo(result, index);
		index += emergencyBrakeBytes.Length;
		parkingBrakeBytes.CopyTo(result, index);
		index += parkingBrakeBytes.Length;
		serviceBrakeBytes.CopyTo(result, index);
		index += serviceBrakeBytes.Length;
		pressureW.UChars.CopyTo(result, index);
		index += pressureW.UChars.Length;
		FirstVehReg.UChars.CopyTo(result, index);
		index += FirstVehReg.UChars.Length;
		testKind.UChars.CopyTo(result, index);
		index += testKind.UChars.Length;
		LeverType.UChars.CopyTo(result, index);
		index += LeverType.UChars.Length;
		// The last field needs no index update because nothing follows it.
		LaunchType.UChars.CopyTo(result, index);
		return result;
	}

	/// <summary>
	/// Returns false and leaves every field unchanged unless data is exactly 208 bytes long;
	/// otherwise it returns true, even when the date cannot be parsed.
	/// </summary>
	public bool FromByteArray(byte[] data)
	{
		if (data != null && data.Length == 208)
		{
			int index = 0;
			byte[] dateBytes = new byte[11];
			Array.Copy(data, 0, dateBytes, 0, dateBytes.Length);
			index += dateBytes.Length;
			byte[] timeBytes = new byte[6];
			Array.Copy(data, index, timeBytes, 0, timeBytes.Length);
			index += timeBytes.Length;
			string date = charConverter.bytesToString(dateBytes, "windows-1250");
			string timeOfDay = charConverter.bytesToString(timeBytes, "windows-1250");
			// The TryParse result is ignored: on failure testTime becomes DateTime.MinValue rather
			// than keeping its previous value.
			DateTime.TryParse(date + " " + timeOfDay, out testTime);
			byte[] vrnBytes = new byte[11];
			Array.Copy(data, index, vrnBytes, 0, vrnBytes.Length);
			index += vrnBytes.Length;
			vrn = charConverter.bytesToString(vrnBytes, "windows-1250");
			// Each IntUChar field is read by copying into the field's existing UChars array and
			// then passing that array to Set, so that array's length decides how many bytes are
			// consumed.
			Array.Copy(data, index, VehKind.UChars, 0, VehKind.UChars.Length);
			index += VehKind.UChars.Length;
			VehKind.Set(VehKind.UChars);
			byte[] vehMarkBytes = new byte[40];
			Array.Copy(data, index, vehMarkBytes, 0, vehMarkBytes.Length);
			index += vehMarkBytes.Length;
			vehMark = charConverter.bytesToString(vehMarkBytes, "windows-1250");
			byte[] vehModelBytes = new byte[40];
			Array.Copy(data, index, vehModelBytes, 0, vehModelBytes.Length);
			index += vehModelBytes.Length;
			vehModel = charConverter.bytesToString(vehModelBytes, "windows-1250");
			byte[] regYearBytes = new byte[20];
			Array.Copy(data, index, regYearBytes, 0, regYearBytes.Length);
			index += regYearBytes.Length;
			regYear = charConverter.bytesToString(regYearBytes, "windows-1250");
			byte[] vehDistBytes = new byte[8];
			Array.Copy(data, index, vehDistBytes, 0, vehDistBytes.Length);
			index += vehDistBytes.Length;
			vehDist = charConverter.bytesToString(vehDistBytes, "windows-1250");
			Array.Copy(data, index, Diagnoser.UChars, 0, Diagnoser.UChars.Length);
			index += Diagnoser.UChars.Length;
			Diagnoser.Set(Diagnoser.UChars);
			byte[] drvVarBytes = new byte[11];
			Array.Copy(data, index, drvVarBytes, 0, drvVarBytes.Length);
			index += drvVarBytes.Length;
			drvVar = charConverter.bytesToString(drvVarBytes, "windows-1250");
			byte[] emergencyBrakeBytes = new byte[11];
			Array.Copy(data, index, emergencyBrakeBytes, 0, emergencyBrakeBytes.Length);
			index += emergencyBrakeBytes.Length;
			// Only the text forms of the brake results are read; the float fields keep whatever
			// they held, which is -1 on a new instance.
			emergencyBrakeTxt = charConverter.bytesToString(emergencyBrakeBytes, "windows-1250");
			byte[] parkingBrakeBytes = new byte[11];
			Array.Copy(data, index, parkingBrakeBytes, 0, parkingBrakeBytes.Length);
			index += parkingBrakeBytes.Length;
			parkingBrakeTxt = charConverter.bytesToString(parkingBrakeBytes, "windows-1250");
			byte[] serviceBrakeBytes = new byte[11];
			Array.Copy(data, index, serviceBrakeBytes, 0, serviceBrakeBytes.Length);
			index += serviceBrakeBytes.Length;
			serviceBrakeTxt = charConverter.bytesToString(serviceBrakeBytes, "windows-1250");
			Array.Copy(data, index, pressureW.UChars, 0, pressureW.UChars.Length);
			index += pressureW.UChars.Length;
			pressureW.Set(pressureW.UChars);
			Array.Copy(data, index, FirstVehReg.UChars, 0, FirstVehReg.UChars.Length);
			index += FirstVehReg.UChars.Length;
			FirstVehReg.Set(FirstVehReg.UChars);
			Array.Copy(data, index, testKind.UChars, 0, testKind.UChars.Length);
			index += testKind.UChars.Length;
			testKind.Set(testKind.UChars);
			Array.Copy(data, index, LeverType.UChars, 0, LeverType.UChars.Length);
			index += LeverType.UChars.Length;
			LeverType.Set(LeverType.UChars);
			Array.Copy(data, index, LaunchType.UChars, 0, LaunchType.UChars.Length);
			LaunchType.Set(LaunchType.UChars);
			return true;
		}
		return false;
	}

	/// <summary>
	/// Nothing is released here; as the method is protected virtual, a derived class can override
	/// it to free its own resources.
	/// </summary>
	protected virtual void Dispose(bool disposing)
	{
	}

	public void Dispose()
	{
		Dispose(true);
		GC.SuppressFinalize(this);
	}
}
