/*
 * Holds a shared, writable array of 27 colours, each starting as Color.Empty.
 */
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;

public static class ColorPalette
{
	public static Color[] Palette = new Color[27];
}
