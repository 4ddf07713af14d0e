using System;
using System.Windows;
using System.Windows.Forms;

sealed class HmacComputer
{
	private readonly int s;
	private readonly int b;
	private HashEngine outIpad;
	private HashEngine outOpad;
	private readonly byte[] ipad;
	private readonly byte[] opad;
	private readonly HashEngine digest = new HashEngine();

	/// <summary>
	/// Builds the ipad and opad arrays according to the hash engine's sizes.
	/// </summary>
	public HmacComputer()
	{
		s = digest.rap();
		b = digest.apmx();
		ipad = new byte[b];
		opad = new byte[b + s];
	}

	public void SetKey(byte[] key)
	{
		digest.apmz();

		int keyLength = key.Length;
		if (keyLength > b)
		{
			/*
			 * If key is longer than the block size it is firstly shortened by hashing it.
			 */
			digest.rao(key, 0, keyLength);
			digest.apna(ipad, 0);
			keyLength = s;
		}
		else
		{
			/*
			 * if key's length is equal or shorter than the block size it is copied in the
			 * ipad array.
			 */
			System.Array.Copy(key, 0, ipad, 0, keyLength);
		}

		/*
		 * Zeroes are filled in remaining ipad array positions.
		 */
		System.Array.Clear(ipad, keyLength, b - keyLength);

		/*
		 * opad array is built by making a copy of the ipad_ array.
		 */
		System.Array.Copy(ipad, 0, opad, 0, b);

		/*
		 * XOR of ipad with the byte 0x36 and of opad with the byte 0x5C.
		 */
		ApplyMask(ipad, b, (byte)0x36);
		ApplyMask(opad, b, (byte)0x5C);

		outOpad = digest.apmy();
		outOpad.rao(opad, 0, b);

		digest.rao(ipad, 0, ipad.Length);
		outIpad = digest.apmy();
	}

	/// <summary>
	/// Returns the output size of the hash function.
	/// </summary>
	/// <returns> Size of the hash in bytes. </returns>
	public int GetHashSize()
	{
		return s;
	}

	public void Update(byte[] output, int starting, int databyte)
	{
		digest.rao(output, starting, databyte);
	}

	public int Finish(byte[] output, int startpoint)
	{
		digest.apna(opad, b);
		digest.rap(outOpad);
		digest.rao(opad, b, digest.rap());
		int length = digest.apna(output, startpoint);
		System.Array.Clear(opad, b, s);
		digest.rap(outIpad);

		return length;
	}

	private static void ApplyMask(byte[] data, int noBytes, byte mask)
	{
		for (int i = 0; i < noBytes; ++i)
		{
			data[i] ^= mask;
		}
	}

}
