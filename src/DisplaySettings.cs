/*
 * Holds five integer display settings with fixed starting values, exposed through get/set pairs,
 * and compares instances by value across all five. AreEqual is the one comparison that both Equals
 * overloads use, and GetHashCode mixes the same five fields so equal instances hash alike.
 */
using System;
using System.Windows;
using System.Windows.Forms;

sealed class DisplaySettings : System.IEquatable<DisplaySettings>
{
	private int quality=255;
	private int threshold=12;
	private int density=96;
	private int margin=10;
	private int thickness=4;

	public DisplaySettings()
	{
	}

	/// <summary>
	/// GetDefault returns this same instance every time. The setters change it in place, so a
	/// change made to it is seen by every later GetDefault caller.
	/// </summary>
	private static readonly DisplaySettings param_dflt = new DisplaySettings();
	public int GetQuality()
	{
		return quality;
	}
	public void SetQuality(int quality)
	{
		this.quality = quality;
	}
	public int GetThickness()
	{
		return thickness;
	}
	public void SetThickness(int thickness)
	{
		this.thickness = thickness;
	}
	public int GetDensity()
	{
		return density;
	}
	public void SetDensity(int density)
	{
		this.density = density;
	}
	public int GetThreshold()
	{
		return threshold;
	}
	public void SetThreshold(int threshold)
	{
		this.threshold = threshold;
	}
	public int GetMargin()
	{
		return margin;
	}
	public void SetMargin(int margin)
	{
		this.margin = margin;
	}
	public static DisplaySettings GetDefault()
	{
		return param_dflt;
	}

	public override bool Equals(object o)
	{
		// An argument that is not a DisplaySettings becomes null through as, so the result is
		// false.
		return AreEqual(this, o as DisplaySettings);
	}

	public bool Equals(DisplaySettings other)
	{
		return AreEqual(this, other);
	}

	public static bool AreEqual(DisplaySettings a, DisplaySettings o)
	{
		// The same reference, including both being null, counts as equal. Otherwise a single null
		// gives false, and all five fields must match.
		if((object)a == (object)o)
			return true;
		if((object)a == null || (object)o == null)
			return false;

		return (a.GetQuality() == o.GetQuality()) && (a.GetThreshold() == o.GetThreshold()) && (a.GetDensity() == o.GetDensity()) && (a.GetMargin() == o.GetMargin()) && (a.GetThickness() == o.GetThickness());
	}

	public override int GetHashCode()
	{
		return ((((-8832819 + this.GetQuality().GetHashCode()) * -1521134295 + GetThreshold().GetHashCode()) * -1521134295 + GetDensity().GetHashCode()) * -1521134295 + GetMargin().GetHashCode()) * -1521134295 + GetThickness().GetHashCode();
	}
}
