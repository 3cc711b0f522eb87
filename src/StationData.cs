/*
 * Packs six station address text fields into a fixed 872-byte UTF-32 record and reads them back.
 * Each field has a fixed slot: Name1, Name2 and Street take 184 bytes each at offsets 0, 184 and
 * 368, PostalCode 32 at 552, City 184 at 584 and Phone 104 at 768, which sum to 872. Input of any
 * other length, or null, leaves every field empty.
 */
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
			if (data != null && data.Length == 872)
			{
				// One scratch buffer is reused and resized before each slot of a different size,
				// so bytesToString sees exactly that slot's bytes and no neighbour's.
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
				this.Name1 = (this.Name2 = (this.Street = (this.PostalCode = (this.City = (this.Phone = ""))))); 
			}
		}
	}

	public StationData()
	{
		this.Name1 = (this.Name2 = (this.Street = (this.PostalCode = (this.City = (this.Phone = "")))));

	}

	private void OnFinalize()
	{
	}

	public byte[] ToByteArray()
	{
		byte[] result = new byte[872];
		// A null or empty field makes stringToBytes return null, so its slot stays zero-filled.
		byte[] name1Bytes = charConverter.stringToBytes(this.Name1, "utf-32");
		if (name1Bytes != null)
		{
			// A field that encodes longer than its slot spills into the next slot; past the end of
			// the record, as with Phone over 104 bytes, CopyTo throws.
			name1Bytes.CopyTo(result, 0);
		}
		byte[] name2Bytes = charConverter.stringToBytes(this.Name2, "utf-32");
		if (name2Bytes != null)
		{
			name2Bytes.CopyTo(result, 184);
		}
		byte[] streetBytes = charConverter.stringToBytes(this.Street, "utf-32");
		if (streetBytes != null)
		{
			streetBytes.CopyTo(result, 368);
		}
		byte[] postalCodeBytes = charConverter.stringToBytes(this.PostalCode, "utf-32");
		if (postalCodeBytes != null)
		{
			postalCodeBytes.CopyTo(result, 552);
		}
		byte[] cityBytes = charConverter.stringToBytes(this.City, "utf-32");
		if (cityBytes != null)
		{
			cityBytes.CopyTo(result, 584);
		}
		byte[] phoneBytes = charConverter.stringToBytes(this.Phone, "utf-32");
		if (phoneBytes != null)
		{
			phoneBytes.CopyTo(result, 768);
		}
		return result;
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
