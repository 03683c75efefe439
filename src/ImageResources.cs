/*
 * Every image property and method returns a new, empty 16 by 16 bitmap; the members differ only in
 * name.
 */
using System.Drawing;

/// <summary>
/// Placeholder for the program's hidden image resources: every member gives a blank image.
/// </summary>
public static class ImageResources
{
	public static Image Lock
	{
		get { return Blank(); }
	}

	public static Image Splash
	{
		get { return Blank(); }
	}

	public static Image Splash1
	{
		get { return Blank(); }
	}

	public static Image GetLogoImage() { return Blank(); }

	public static Image GetWaitImage() { return Blank(); }

	public static Image pr() { return Blank(); }

	public static Image pq() { return Blank(); }

	public static Image agz() { return Blank(); }

	public static Image pc() { return Blank(); }

	public static Image oi() { return Blank(); }

	public static Image pl() { return Blank(); }

	public static Image ou() { return Blank(); }

	public static Image os() { return Blank(); }

	/// <summary>
	/// Allocates on each call, so repeated reads never share an object and every result is the
	/// caller's to dispose.
	/// </summary>
	private static Image Blank()
	{
		return new Bitmap(16, 16);
	}
}
