/*
 * Tests that feed bytes straight into the receive and scan handlers and call the static helpers in
 * AppSettings. The serial tests pair COM1 with the machine end of a Line, so what the program
 * writes can be read back byte by byte.
 */
using System;
using System.IO.Ports;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using easyDnc5;
using Xunit;

/// <summary>
/// The rules, branches and error paths that the jobs rest on.
/// </summary>
public class RuleTests
{
	static byte[] Bytes(string text)
	{
		// One byte per character, so n characters give n bytes, which the frame and scan counts
		// rely on.
		return Encoding.GetEncoding(437).GetBytes(text);
	}

	[Fact]
	public void ReceivedLinesEndOnceInCrLfAndFlowControlBytesAreDropped()
	{
		SerialSettingsPanel panel = new SerialSettingsPanel();
		ctlReceive receive = new ctlReceive(null, null, panel, false);
		RichTextBox edit = UI.Get<RichTextBox>(receive, "rtbEdit");
		receive.processRxData(new byte[0]);
		// Bytes 0x11 to 0x14, the DC1 to DC4 flow-control codes, vanish; the literal is split so 1
		// is not read into the escape, and the lone final CR adds no line break.
		receive.processRxData(Bytes("G1\r\nX\x11" + "1\x12\x13\x14\nM30\r"));
		Assert.Equal("G1\r\nX1\r\nM30", edit.Text);
		panel.IsVerbose = true;
		Form form = new Form();
		receive = new ctlReceive(null, null, panel, false);
		form.Controls.Add(receive);
		form.Show();
		edit = UI.Get<RichTextBox>(receive, "rtbEdit");
		receive.processRxData(Bytes("G1\n\rX1\n\r"));
		Assert.Equal("G1\r\nX1\r\n", edit.Text);
		form.Dispose();
	}

	[Fact]
	public void XmodemFrameWithABadChecksumIsRefusedAndEotIsAcknowledged()
	{
		using (Line line = new Line())
		using (SerialPort port = new SerialPort("COM1"))
		using (SerialPort machine = line.MachinePort())
		{
			port.Open();
			SerialSettingsPanel panel = new SerialSettingsPanel();
			panel.Version = 5;
			ctlReceive receive = new ctlReceive(port, null, panel, false);
			byte[] data = Bytes(new string('A', 128));
			// An XMODEM frame of 132 bytes: start byte 1, block 1 and its complement 254, 128 data
			// bytes, then the one-byte sum at index 131, whose low bit is flipped to spoil it.
			byte[] frame = new byte[] { 1, 1, 254 }.Concat(data).Concat(new byte[] { AppSettings.ComputeChecksum(data) }).ToArray();
			frame[131] ^= 1;
			// Two stray bytes draw no reply, since the first byte the machine reads is the NAK for
			// the spoiled frame.
			receive.processRxData(new byte[] { 9, 9 });
			receive.processRxData(frame.Take(100).ToArray());
			receive.processRxData(frame.Skip(100).ToArray());
			Assert.Equal(0x15, machine.ReadByte());
			Assert.Empty(UI.Get<System.Collections.Generic.List<byte>>(receive, "bFrame"));
			frame[131] ^= 1;
			receive.processRxData(frame);
			Assert.Equal(0x06, machine.ReadByte());
			Assert.Equal(new string('A', 128), UI.Get<RichTextBox>(receive, "rtbEdit").Text);
			// EOT is acknowledged and the frame timer stops.
			receive.processRxData(new byte[] { 4 });
			Assert.Equal(0x06, machine.ReadByte());
			Assert.False(UI.Get<Timer>(receive, "tmrFrame").Enabled);
		}
	}

	[Fact]
	public void ProgramNumberComesFromTheTagTheOwnerOrTheFirstNumberOutsideParentheses()
	{
		SerialSettingsPanel panel = new SerialSettingsPanel();
		ctlReceive receive = new ctlReceive(null, null, panel, false);
		RichTextBox edit = UI.Get<RichTextBox>(receive, "rtbEdit");
		Func<string, string> number = text =>
		{
			edit.Text = text;
			return (string)UI.Call(receive, "GetProgramNumber");
		};
		string tag = StringTable.qs(-1832534701);
		// The expected value is cut from the same joined text, so it does not depend on what the
		// tag holds.
		Assert.Equal((tag + "5678)X").Substring(7, tag.Length - 3), number("%\n(" + tag + "5678)X\n"));
		Assert.Equal("1234", number("%\n(O5555 NAME)\nO1234\nN10\n"));
		Assert.Equal(string.Empty, number("(O5555)"));
		panel.Owner = "PRG";
		Assert.Equal("1234", number("N5\nPRG1234 X\n"));
		panel.Label = StringTable.qs(-1832538085);
		Assert.Equal("PRG1234", number("N5\nPRG1234 X\n"));
		Assert.Equal("25", number("N25\nPRG1234"));
	}

	[Fact]
	public void ChecksumsDigitsAndTheTextCode()
	{
		// The sum wraps at a byte: 200 + 100 = 300, less 256, is 44.
		Assert.Equal(44, AppSettings.ComputeChecksum(new byte[] { 200, 100 }));
		Assert.Equal(0, AppSettings.ComputeChecksum(new byte[0]));
		// 12ab keeps its leading 12, ab12 and 1-2 give 0, and eleven nines, past the int range,
		// give 0.
		Assert.Equal(new[] { 12, 0, -34, 0, 0 }, new[] { "12ab", "ab12", "-34", "1-2", "99999999999" }.Select(AppSettings.ParseIntDigits));
		Assert.Equal("_-9", AppSettings.EncodeText("abc"));
		Assert.Equal("Key-42 x_Z!", AppSettings.EncodeText(AppSettings.EncodeText("Key-42 x_Z!")));
		Assert.Equal("98", AppSettings.ComputeSumCheck("b"));
		Assert.Equal("12", AppSettings.ComputeSumCheck(new string('z', 1001)));
		Assert.Equal("65", AppSettings.ComputeXorHash("A"));
		// A gives its code 65; the result is written with two digits, as 03 shows.
		Assert.Equal("03", AppSettings.ComputeXorHash("AB\u00e9"));
	}

	[Fact]
	public void ScanMovesToTheNextSpeedOnNoiseAndSwitchesToSevenBitsOnHighBytes()
	{
		using (Line line = new Line())
		using (SerialPort port = new SerialPort("COM1", 9600, Parity.None, 8, StopBits.One))
		using (SerialPort machine = line.MachinePort())
		{
			port.Open();
			SerialSettingsPanel panel = new SerialSettingsPanel();
			ctlPortScan scan = new ctlPortScan(panel);
			// Writes from the machine end, waits up to three seconds until every byte is buffered
			// on COM1, then runs the scan handler by hand.
			Action<byte[]> arrive = bytes =>
			{
				machine.Write(bytes, 0, bytes.Length);
				UI.Pump(() => port.BytesToRead == bytes.Length, 3000);
				scan.DataReceived_Event(port);
			};
			// 201 bytes of noise move the scan to the next speed, 19200, shown on the label.
			arrive(Bytes(new string('x', 201)));
			Assert.Equal(19200, port.BaudRate);
			Assert.Equal("19200", UI.Get<Label>(scan, "lblBaudRate").Text);
			arrive(Bytes(new string('G', 51)));
			// Bytes with the high bit set switch the port to seven data bits with even parity.
			arrive(Enumerable.Repeat((byte)0xC7, 21).ToArray());
			Assert.Equal(7, port.DataBits);
			Assert.Equal(Parity.Even, port.Parity);
			for (int n = 0; n < 6; n++)
			{
				arrive(Bytes("N" + n + "\r\n"));
			}
			Assert.Equal("CRLF", panel.GetLineEndings());
		}
	}

	[Fact]
	public void SendLineEndingsFollowTheProfile()
	{
		SerialSettingsPanel panel = new SerialSettingsPanel();
		PacketSender sender = new PacketSender(null, panel);
		Assert.Equal("\r\n", sender.LineEnding());
		panel.ChangeGroupLineEndings("LF");
		Assert.Equal("\n", sender.LineEnding());
		panel.ChangeGroupLineEndings("CR");
		Assert.Equal("\r", sender.LineEnding());
	}

	[Fact]
	public void MachineWindowPicksTheHandshakeByVersionAndReportsAPortThatWillNotOpen()
	{
		using (Line line = new Line())
		{
			AppSettings.WindowWidth = 800;
			AppSettings.WindowHeight = 500;
			SerialSettingsPanel panel = new SerialSettingsPanel();
			HostForm host = new HostForm(panel);
			host.Show();
			// Each version selects its handshake, and the port reopens every time.
			foreach (var pair in new[] { Tuple.Create(4, Handshake.XOnXOff), Tuple.Create(2, Handshake.RequestToSend), Tuple.Create(6, Handshake.RequestToSendXOnXOff), Tuple.Create(5, Handshake.None) })
			{
				panel.Version = pair.Item1;
				host.ReopenPort();
				Assert.Equal(pair.Item2, host.Port.Handshake);
				Assert.True(host.Port.IsOpen);
			}
			panel.SetPortNumber(9);
			// COM9 does not open: the profile is left free, the log names the port and the window
			// stays open.
			host.ReopenPort();
			Assert.False(panel.IsBusy);
			Assert.Contains("COM9", host.GetLog());
			Assert.False(host.IsDisposed);
			host.Close();
		}
	}
}
