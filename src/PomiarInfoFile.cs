using System;
using System.Runtime.InteropServices;

/// <summary>
/// Fixed-layout test header. ToByteArray and FromByteArray must keep the same field order and
/// widths, or every later field is read from the wrong offset.
/// </summary>
public class PomiarInfoFile : IDisposable
{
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
		DateTime now = DateTime.Now;
		testTime = now;
		vrn = "";
		VehKind = new IntUChar();
		string text = "";
		vehMark = text;
		vehModel = text;
		regYear = text;
		vehDist = text;
		Diagnoser = new IntUChar();
		string text2 = "";
		drvVar = text2;
		// -1 marks a brake with no result; callabex520FileData overwrites only the brake it measured.
		// These floats are not part of the byte layout, only the Txt strings are.
		emergencyBrake = -1f;
		parkingBrake = -1f;
		serviceBrake = -1f;
		emergencyBrakeTxt = text2;
		parkingBrakeTxt = text2;
		serviceBrakeTxt = text2;
		pressureW = new IntUChar();
		FirstVehReg = new IntUChar();
		testKind = new IntUChar();
		LeverType = new IntUChar();
		LaunchType = new IntUChar();
	}

	public byte[] ToByteArray()
	{
		// Date and time are written in the current culture's short formats and read back with
		// DateTime.TryParse, so a file round-trips only under a culture that parses these formats.
		byte[] array = charConverter.stringToBytes(testTime.ToShortDateString(), 11);
		byte[] array2 = charConverter.stringToBytes(testTime.ToShortTimeString(), 6);
		byte[] array3 = charConverter.stringToBytes(vrn, 11);
		byte[] array4 = charConverter.stringToBytes(vehMark, 40);
		byte[] array5 = charConverter.stringToBytes(vehModel, 40);
		byte[] array6 = charConverter.stringToBytes(regYear, 20);
		byte[] array7 = charConverter.stringToBytes(vehDist, 8);
		byte[] array8 = charConverter.stringToBytes(drvVar, 11);
		byte[] array9 = charConverter.stringToBytes(emergencyBrakeTxt, 11);
		byte[] array10 = charConverter.stringToBytes(parkingBrakeTxt, 11);
		byte[] array11 = charConverter.stringToBytes(serviceBrakeTxt, 11);
		byte[] array12 = new byte[LeverType.UChars.Length + LaunchType.UChars.Length + testKind.UChars.Length + FirstVehReg.UChars.Length + pressureW.UChars.Length + Diagnoser.UChars.Length + VehKind.UChars.Length + array11.Length + array10.Length + array9.Length + array8.Length + array7.Length + array6.Length + array5.Length + array4.Length + array3.Length + array2.Length + array.Length];
		array.CopyTo(array12, 0);
		int index = array.Length;
		array2.CopyTo(array12, index);
		index += array2.Length;
		array3.CopyTo(array12, index);
		index += array3.Length;
		VehKind.UChars.CopyTo(array12, index);
		index += VehKind.UChars.Length;
		array4.CopyTo(array12, index);
		index += array4.Length;
		array5.CopyTo(array12, index);
		index += array5.Length;
		array6.CopyTo(array12, index);
		index += array6.Length;
		array7.CopyTo(array12, index);
		index += array7.Length;
		Diagnoser.UChars.CopyTo(array12, index);
		index += Diagnoser.UChars.Length;
		array8.CopyTo(array12, index);
		index += array8.Length;
		array9.CopyTo(array12, index);
		index += array9.Length;
		array10.CopyTo(array12, index);
		index += array10.Length;
		array11.CopyTo(array12, index);
		index += array11.Length;
		pressureW.UChars.CopyTo(array12, index);
		index += pressureW.UChars.Length;
		FirstVehReg.UChars.CopyTo(array12, index);
		index += FirstVehReg.UChars.Length;
		testKind.UChars.CopyTo(array12, index);
		index += testKind.UChars.Length;
		LeverType.UChars.CopyTo(array12, index);
		index += LeverType.UChars.Length;
		LaunchType.UChars.CopyTo(array12, index);
		return array12;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	public bool FromByteArray(byte[] data)
	{
		// The strings take 180 bytes (11+6+11+40+40+20+8+11+11+11+11), leaving 28 for the seven
		// IntUChar fields; any other length returns false with no field changed.
		if (data != null && data.Length == 208)
		{
			int index = 0;
			byte[] array = new byte[11];
			Array.Copy(data, 0, array, 0, array.Length);
			index += array.Length;
			byte[] array2 = new byte[6];
			Array.Copy(data, index, array2, 0, array2.Length);
			index += array2.Length;
			// Every text field is decoded as windows-1250, so characters outside that code page
			// cannot be read back.
			string date = charConverter.bytesToString(array, "windows-1250");
			string timeOfDay = charConverter.bytesToString(array2, "windows-1250");
			// If parsing fails, TryParse sets testTime to DateTime.MinValue; the remaining fields
			// are still read and the method returns true.
			DateTime.TryParse(date + " " + timeOfDay, out testTime);
			byte[] array3 = new byte[11];
			Array.Copy(data, index, array3, 0, array3.Length);
			index += array3.Length;
			vrn = charConverter.bytesToString(array3, "windows-1250");
			// IntUChar fields are filled in place through their existing UChars buffers, so each
			// object is reused rather than replaced, and its buffer length sets how many bytes are
			// consumed.
			Array.Copy(data, index, VehKind.UChars, 0, VehKind.UChars.Length);
			index += VehKind.UChars.Length;
			VehKind.Set(VehKind.UChars);
			byte[] array4 = new byte[40];
			Array.Copy(data, index, array4, 0, array4.Length);
			index += array4.Length;
			vehMark = charConverter.bytesToString(array4, "windows-1250");
			byte[] array5 = new byte[40];
			Array.Copy(data, index, array5, 0, array5.Length);
			index += array5.Length;
			vehModel = charConverter.bytesToString(array5, "windows-1250");
			byte[] array6 = new byte[20];
			Array.Copy(data, index, array6, 0, array6.Length);
			index += array6.Length;
			regYear = charConverter.bytesToString(array6, "windows-1250");
			byte[] array7 = new byte[8];
			Array.Copy(data, index, array7, 0, array7.Length);
			index += array7.Length;
			vehDist = charConverter.bytesToString(array7, "windows-1250");
			Array.Copy(data, index, Diagnoser.UChars, 0, Diagnoser.UChars.Length);
			index += Diagnoser.UChars.Length;
			Diagnoser.Set(Diagnoser.UChars);
			byte[] array8 = new byte[11];
			Array.Copy(data, index, array8, 0, array8.Length);
			index += array8.Length;
			drvVar = charConverter.bytesToString(array8, "windows-1250");
			byte[] array9 = new byte[11];
			Array.Copy(data, index, array9, 0, array9.Length);
			index += array9.Length;
			emergencyBrakeTxt = charConverter.bytesToString(array9, "windows-1250");
			byte[] array10 = new byte[11];
			Array.Copy(data, index, array10, 0, array10.Length);
			index += array10.Length;
			parkingBrakeTxt = charConverter.bytesToString(array10, "windows-1250");
			byte[] array11 = new byte[11];
			Array.Copy(data, index, array11, 0, array11.Length);
			index += array11.Length;
			serviceBrakeTxt = charConverter.bytesToString(array11, "windows-1250");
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
			IntUChar launchType = LaunchType;
			launchType.Set(launchType.UChars);
			return true;
		}
		return false;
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
