/*
 * A sealed class with no members, so its instances carry no state.
 */
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;

public sealed class ComStateHelper
{
}
