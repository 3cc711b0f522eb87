using System;

public class StationData : IDisposable
{
	public string Name1;

	public string Name2;

	public string Street;

	public string PostalCode;

	public string City;

	public string Phone;

	public StationData(byte[] data)
	{
		checked
		{
			// Offset/length in bytes: Name1 0/184, Name2 184/184, Street 368/184, PostalCode
			// 552/32, City 584/184, Phone 768/104; 768 + 104 = 872.
			if (data != null && data.Length == 872)
			{
				// One buffer is reused; each copy fills its whole current length, so no bytes
				// carry over between fields.
				byte[] array = new byte[184];
				Array.Copy(data, 0, array, 0, 184);
				this.Name1 = charConverter.bytesToString(array, "utf-32");
				Array.Copy(data, 184, array, 0, 184);
				this.Name2 = charConverter.bytesToString(array, "utf-32");
				Array.Copy(data, 368, array, 0, 184);
				this.Street = charConverter.bytesToString(array, "utf-32");
				Array.Resize(ref array, 32);
				Array.Copy(data, 552, array, 0, 32);
				this.PostalCode = charConverter.bytesToString(array, "utf-32");
				Array.Resize(ref array, 184);
				Array.Copy(data, 584, array, 0, 184);
				this.City = charConverter.bytesToString(array, "utf-32");
				Array.Resize(ref array, 104);
				Array.Copy(data, 768, array, 0, 104);
				this.Phone = charConverter.bytesToString(array, "utf-32");
			}
			else
			{
				// Any other length leaves every field empty.
				string text2 = this.Name1 = (this.Name2 = (this.Street = (this.PostalCode = (this.City = (this.Phone = ""))))); 
			}
		}
	}

	public StationData()
	{
		string text2 = this.Name1 = (this.Name2 = (this.Street = (this.PostalCode = (this.City = (this.Phone = "")))));

	}

	private void OnFinalize()
	{
	}

	/// <summary>
	/// Each field must fit its slot: 46 UTF-32 characters for names, street and city, 8 for postal
	/// code, 26 for phone. Null or empty fields leave their slot zero.
	/// </summary>
	public byte[] ToByteArray()
	{
		byte[] array = new byte[872];
		byte[] array2 = charConverter.stringToBytes(this.Name1, "utf-32");
		if (array2 != null)
		{
			array2.CopyTo(array, 0);
		}
		byte[] array3 = charConverter.stringToBytes(this.Name2, "utf-32");
		if (array3 != null)
		{
			array3.CopyTo(array, 184);
		}
		byte[] array4 = charConverter.stringToBytes(this.Street, "utf-32");
		if (array4 != null)
		{
			array4.CopyTo(array, 368);
		}
		byte[] array5 = charConverter.stringToBytes(this.PostalCode, "utf-32");
		if (array5 != null)
		{
			array5.CopyTo(array, 552);
		}
		byte[] array6 = charConverter.stringToBytes(this.City, "utf-32");
		if (array6 != null)
		{
			array6.CopyTo(array, 584);
		}
		byte[] array7 = charConverter.stringToBytes(this.Phone, "utf-32");
		if (array7 != null)
		{
			array7.CopyTo(array, 768);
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
