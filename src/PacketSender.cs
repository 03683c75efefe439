using System.IO.Ports;

/// <summary>
/// Writes a program's lines to the port, each ended by the profile's send line endings.
/// </summary>
public sealed class PacketSender
{
	public PacketSender(SerialPort port, SerialSettingsPanel settings)
	{
		this.port = port;
		this.settings = settings;
	}

	/// <summary>
	/// "CR" gives a carriage return, "LF" a line feed and "CRLF" both, in that order.
	/// </summary>
	public string LineEnding()
	{
		string ending = string.Empty;
		if (this.settings.GetLineEndings().IndexOf("CR") > -1)
		{
			ending += "\r";
		}
		if (this.settings.GetLineEndings().IndexOf("LF") > -1)
		{
			ending += "\n";
		}
		return ending;
	}

	public void SendLine(string line)
	{
		this.port.Write(line + this.LineEnding());
	}

	private SerialPort port;

	private SerialSettingsPanel settings;
}
