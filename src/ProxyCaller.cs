/*
 * Every method packs this and its own arguments into an object array and hands them to
 * Runtime2.emu().apew along with a method-specific string key. It then casts whatever comes back
 * to the declared return type, so no method computes its result locally. The constructor calls
 * Notify, which sends this through kes with a key from StringResolver, so each new instance is
 * reported once when it is created.
 */
using System.Windows;
using System.Windows.Forms;

sealed class ProxyCaller
{
	private byte[] xof_state_bytes;
	private byte[,] matrix;

	public ProxyCaller()
	{
		// Runs on every construction, before any Format call can be made on the instance.
		Notify();
	}

	public void Notify()
	{
		// Unlike the other members, this uses kes with no return value, and its key comes from
		// StringResolver rather than a literal.
		Runtime2.emu().kes(Runtime2.ems(), StringResolver.sen(-1292804530), new object[] { this });
	}

	public string FormatText(string upper, string binary, int offset, bool entropy)
	{
		// The cast throws InvalidCastException if a non-string object comes back, while a null
		// result passes through as null.
		return (string)Runtime2.emu().apew(Runtime2.ems(), "9>e`e_ns6\"", new object[] { this, upper, binary, offset, entropy });
	}

	public string FormatBytes(string upper, byte[] binary, int offset, bool entropy)
	{
		return (string)Runtime2.emu().apew(Runtime2.ems(), "V8L9j_ns6#", new object[] { this, upper, binary, offset, entropy });
	}

	private string FormatBytesInner(string upper, byte[] binary, int offset, bool entropy)
	{
		return (string)Runtime2.emu().apew(Runtime2.ems(), "28dDO_ns6#", new object[] { this, upper, binary, offset, entropy });
	}

	public string FormatTextSecure(string upper, string binary, int offset, bool entropy)
	{
		return (string)Runtime2.emu().apew(Runtime2.ems(), "0Z1lJ_ns6\"", new object[] { this, upper, binary, offset, entropy });
	}

	public string FormatBytesAlt(string upper, byte[] binary, int offset, bool entropy)
	{
		return (string)Runtime2.emu().apew(Runtime2.ems(), "'>qf-_ns6+", new object[] { this, upper, binary, offset, entropy });
	}

	private string FormatBytesExtra(string upper, byte[] binary, int offset, bool entropy)
	{
		return (string)Runtime2.emu().apew(Runtime2.ems(), "UVk'h_ns6,", new object[] { this, upper, binary, offset, entropy });
	}

	/// <summary>
	/// The overloads of updateBase64, fromBase64 and core share names but each passes its own key.
	/// The overload chosen by the argument types therefore decides which key is sent.
	/// </summary>
	private byte[] updateBase64(byte[] END, object[] CHARSET)
	{
		return (byte[])Runtime2.emu().apew(Runtime2.ems(), "Pf(JY_ns63", new object[] { this, END, CHARSET });
	}

	private object[] fromBase64(byte[] binary)
	{
		return (object[])Runtime2.emu().apew(Runtime2.ems(), "e\\fAE_ns66", new object[] { this, binary });
	}

	private byte[] updateBase64(byte[] END, int ISO)
	{
		// The int ISO is boxed into the object array, so the callee receives it as an object; the
		// result is cast back to byte[].
		return (byte[])Runtime2.emu().apew(Runtime2.ems(), "]u.h-_ns6:", new object[] { this, END, ISO });
	}

	private byte[] updateBase64(byte[] END, byte[] BASE)
	{
		return (byte[])Runtime2.emu().apew(Runtime2.ems(), "J]#IF_ns6;", new object[] { this, END, BASE });
	}

	private byte[] updateBase64(byte[] END, int ISO, int upper)
	{
		return (byte[])Runtime2.emu().apew(Runtime2.ems(), "UVk'h_ns6<", new object[] { this, END, ISO, upper });
	}

	private int[,] updateBase64(int[,] offset, int SEPARATOR)
	{
		// The two-dimensional array goes into the object array as one element, alongside the boxed
		// SEPARATOR.
		return (int[,])Runtime2.emu().apew(Runtime2.ems(), "hS[=N_ns6=", new object[] { this, offset, SEPARATOR });
	}

	private int[,] fromBase64(int[,] offset, int SEPARATOR)
	{
		return (int[,])Runtime2.emu().apew(Runtime2.ems(), "m_d#^_ns6>", new object[] { this, offset, SEPARATOR });
	}

	private int[,] core(int[,] offset, int SEPARATOR)
	{
		return (int[,])Runtime2.emu().apew(Runtime2.ems(), "b/;3:_ns4k", new object[] { this, offset, SEPARATOR });
	}

	private int[,] updateBase64(int[,] offset, object[] SEPARATOR, int ISO, int END)
	{
		return (int[,])Runtime2.emu().apew(Runtime2.ems(), "rkl^n_ns4l", new object[] { this, offset, SEPARATOR, ISO, END });
	}

	private int[] updateBase64(int[] ASCII)
	{
		return (int[])Runtime2.emu().apew(Runtime2.ems(), "qnpCk_ns4m", new object[] { this, ASCII });
	}

	private int[] fromBase64(int[] ASCII)
	{
		return (int[])Runtime2.emu().apew(Runtime2.ems(), "Gf.M=_ns4m", new object[] { this, ASCII });
	}

	private int[] core(int[] ASCII)
	{
		return (int[])Runtime2.emu().apew(Runtime2.ems(), "RD[\"^_ns4n", new object[] { this, ASCII });
	}

	private string toText(byte[] binary)
	{
		return (string)Runtime2.emu().apew(Runtime2.ems(), "qSU:j_ns4o", new object[] { this, binary });
	}

	private byte[] toBase64(string tempSsid)
	{
		return (byte[])Runtime2.emu().apew(Runtime2.ems(), "GJhD<_ns4o", new object[] { this, tempSsid });
	}

}
