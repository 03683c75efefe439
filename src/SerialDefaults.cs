/*
 * An empty sealed class that declares no fields, methods or constructors.
 */
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;

public sealed class SerialDefaults
{
}
