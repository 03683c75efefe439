/*
 * End-to-end tests that drive the real forms against a simulated machine on a serial line.
 * AppSettings is static and shared, so each test first sets the fields it depends on. The UI
 * helper reaches private controls and handlers by name, pumps messages until a condition holds or
 * time runs out, and answers message boxes, returning how many appeared. A Line gives a working
 * folder, writes program files into it and starts machine runs in a given mode that end with
 * Finish.
 */
using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using easyDnc5;
using Xunit;

/// <summary>
/// One test for each job, through the program's own code as it joins it.
/// </summary>
public class JobTests
{
	/// <summary>
	/// Split on newlines after trimming the last one, this gives six lines, from % through O1234
	/// and the three N blocks to the closing %, with no empty trailing entry.
	/// </summary>
	const string Program1 = "%\nO1234\nN10G00X0Y0\nN20G01X10Y20F100\nN30M30\n%\n";

	static string LicensePath()
	{
		return Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData) + StringTable.qs(-1832549665) + AppSettings.DataFileName;
	}

	[Fact]
	public void FirstStartBeginsATrialThatEndsLockedWithTheRegistrationForm()
	{
		// Resets the shared settings and deletes the data file, so start finds no earlier state.
		File.Delete(LicensePath());
		AppSettings.UserCode = string.Empty;
		AppSettings.ShowSplash = false;
		AppSettings.IsLocked = false;
		AppSettings.Products.Clear();
		var boxes = UI.AnswerBoxes(() => Program.Start());
		Assert.Single(boxes);
		Assert.StartsWith(StringTable.qs(-1832546931), AppSettings.UserCode);
		// Start leaves the countdown below one second and the program locked.
		Assert.True(AppSettings.CountdownSeconds < 1);
		Assert.True(AppSettings.IsLocked);
		MainForm main = AppSettings.ParentForm;
		// Showing the main window opens the about form as its only MDI child; the pump waits up to
		// five seconds for it.
		boxes = UI.AnswerBoxes(() => { main.Show(); UI.Pump(() => main.MdiChildren.Length > 0, 5000); });
		Assert.IsType<frmAbout>(main.MdiChildren.Single());
		Assert.Null(main.OpenMachine(AppSettings.Products[0], false));
		main.Dispose();
	}

	[Fact]
	public void RegistrationRefusesBadKeysAndPurchaseOpensTheOrderPage()
	{
		AppSettings.CountdownSeconds = 100;
		AppSettings.EncodedSerial = "K1K2K3K4K5K6K7K8";
		AppSettings.UsageCount = 0;
		AppSettings.Products.Clear();
		MainForm main = new MainForm();
		main.Show();
		frmAbout about = new frmAbout();
		about.MdiParent = main;
		about.Show();
		// Types a key into tbA, clicks submit and counts the message boxes that follow.
		Func<string, int> submit = key =>
		{
			UI.Get<TextBox>(about, "tbA").Text = key;
			return UI.AnswerBoxes(() => UI.Click(about, "btnSubmit_Click")).Count;
		};
		// A short key, a sixteen-letter run of one character and the encoded serial itself each
		// get one box; the field is cleared and the countdown and form are left as they were.
		Assert.Equal(1, submit("ABC123"));
		Assert.Equal(1, submit("AAAAAAAAAAAAAAAA"));
		Assert.Equal(1, submit(AppSettings.EncodedSerial));
		Assert.Equal(string.Empty, UI.Get<TextBox>(about, "tbA").Text);
		Assert.Equal(100, AppSettings.CountdownSeconds);
		Assert.False(about.IsDisposed);
		// After the purchase handler, submitting an empty key shows no box and the form disposes
		// itself.
		UI.Click(about, "btnPurchase_Click");
		Assert.Equal(0, submit(string.Empty));
		Assert.True(about.IsDisposed);
		main.Dispose();
	}

	[Fact]
	public void MachineWindowReceivesSavesClearsLogsAndCloses()
	{
		using (Line line = new Line())
		{
			SerialSettingsPanel panel = new SerialSettingsPanel();
			panel.IdleSeconds = 1;
			MainForm main;
			// False opens the receive panel and true the port scan panel; opening marks the
			// profile busy until the window closes.
			HostForm host = UI.Open(panel, false, out main);
			Assert.True(panel.IsBusy);
			ctlReceive receive = Receiver(host);
			RichTextBox edit = UI.Get<RichTextBox>(receive, "rtbEdit");
			TextBox path = UI.Get<TextBox>(receive, "txtPath");
			// The path box filling is the sign the program arrived; it holds 1234, taken from the
			// O1234 line.
			line.Machine("text", line.Write("o1234.nc", Program1)).Finish();
			Assert.True(UI.Pump(() => path.Text != string.Empty));
			Assert.Equal(Program1.TrimEnd('\n').Split('\n'), edit.Lines.Where(l => l != string.Empty));
			Assert.Equal("1234", path.Text);
			string saved = Path.Combine(line.Dir, "saved.nc");
			// The second handler fills the editable file-name combo of the save dialog and presses
			// its Save button.
			UI.AnswerBoxes(() => UI.Click(receive, "btnSave_Click"), box =>
			{
				box.Controls.OfType<ComboBox>().First(c => c.DropDownStyle == ComboBoxStyle.DropDown).Text = saved;
				box.Controls.OfType<Button>().First(b => b.Text == "Save").PerformClick();
			});
			Assert.Equal(Program1.TrimEnd('\n').Split('\n'), File.ReadAllLines(saved));
			UI.Click(receive, "btnClear_Click");
			Assert.Equal(string.Empty, edit.Text);
			host.Log("port note");
			UI.Click(receive, "lblShowLog_Click");
			Assert.Contains("port note", UI.Get<TextBox>(receive, "txtLog").Text);
			UI.Click(receive, "lblClearLog_Click");
			Assert.Equal(string.Empty, host.GetLog());
			UI.Click(receive, "btnClose_Click");
			// Closing is not immediate, so the test pumps up to three seconds for the window to
			// dispose before checking that the profile is free again.
			Assert.True(UI.Pump(() => host.IsDisposed, 3000));
			Assert.False(panel.IsBusy);
			main.Dispose();
		}
	}

	static ctlReceive Receiver(HostForm host)
	{
		return host.Controls.Find("panelContent", false)[0].Controls.OfType<ctlReceive>().Single();
	}

	[Fact]
	public void XmodemProfileReceivesTheProgramFrameByFrame()
	{
		using (Line line = new Line())
		{
			SerialSettingsPanel panel = new SerialSettingsPanel();
			panel.Version = 5;
			MainForm main;
			HostForm host = UI.Open(panel, false, out main);
			RichTextBox edit = UI.Get<RichTextBox>(Receiver(host), "rtbEdit");
			string text = string.Concat(Enumerable.Range(1, 20).Select(n => "N" + n + "G01X" + n + "Y" + n + "\n"));
			var machine = line.Machine("xmodem", line.Write("x.nc", text));
			machine.Finish();
			Assert.Equal(0, machine.ExitCode);
			// The text needs more than one 128-byte frame, so the last frame is padded; trailing
			// 0x1A padding is trimmed and CRLF turned back into LF before comparing.
			Assert.Equal(text.TrimEnd('\n').Split('\n'), edit.Text.TrimEnd('\x1a').Replace("\r\n", "\n").TrimEnd('\n').Split('\n'));
			main.Dispose();
		}
	}

	[Fact]
	public void RemoteModeSendsTheRequestedProgramAndSavesWhatComesUnasked()
	{
		using (Line line = new Line())
		{
			SerialSettingsPanel panel = new SerialSettingsPanel();
			panel.AutoConnect = true;
			panel.RequestMarker = "REQ";
			panel.IdleSeconds = 1;
			panel.SetSendFolder(Directory.CreateDirectory(Path.Combine(line.Dir, "send")).FullName);
			panel.SetReceiveFolder(Directory.CreateDirectory(Path.Combine(line.Dir, "receive")).FullName);
			File.WriteAllText(Path.Combine(panel.GetSendFolder(), "1234.NC"), Program1);
			MainForm main;
			HostForm host = UI.Open(panel, false, out main);
			var machine = line.Machine("request", "REQ(1234)\\n");
			machine.Finish();
			// The machine receives the file with CRLF endings, the profile's default.
			Assert.Equal(Program1.Replace("\n", "\r\n"), machine.StandardOutput.ReadToEnd());
			Assert.Contains("1234.NC", host.GetLog());
			machine = line.Machine("request", "REQ(5555)\\n");
			machine.Finish();
			Assert.Equal(string.Empty, machine.StandardOutput.ReadToEnd());
			Assert.Contains("No program 5555", host.GetLog());
			// Both requests are over: the send control has removed itself, leaving one control in
			// panelContent.
			Assert.Single(host.Controls.Find("panelContent", false)[0].Controls);
			Assert.Empty(host.Controls.OfType<ctlSend>());
			line.Machine("text", line.Write("o1234.nc", Program1)).Finish();
			// Programs that arrive unasked are saved in the receive folder under their program
			// number.
			string saved = panel.GetReceiveFolder() + StringTable.qs(-1832534875) + "1234";
			Assert.True(UI.Pump(() => File.Exists(saved), 10000));
			Assert.Equal(Program1.TrimEnd('\n').Split('\n'), File.ReadAllLines(saved));
			main.Dispose();
		}
	}

	[Fact]
	public void PortScanFindsTheFramingAndAcceptReopensWithIt()
	{
		using (Line line = new Line())
		{
			SerialSettingsPanel panel = new SerialSettingsPanel();
			MainForm main;
			HostForm host = UI.Open(panel, true, out main);
			ctlPortScan scan = host.Controls.Find("panelContent", false)[0].Controls.OfType<ctlPortScan>().Single();
			string text = string.Concat(Enumerable.Range(10, 30).Select(n => "N" + n + "G01X" + n + "Y" + n + "\n"));
			line.Machine("text", line.Write("scan.nc", text), "2400").Finish();
			UI.Pump(() => false, 200);
			Assert.Contains("N39G01X39Y39", UI.Get<RichTextBox>(scan, "rtb").Text);
			Button accept = UI.Get<Button>(scan, "btnAccept");
			Assert.True(UI.Pump(() => accept.Visible, 10000));
			accept.PerformClick();
			UI.Pump(() => false, 300);
			// Accepting writes the found framing into the profile (baud, data bits, parity, stop
			// bits, both line endings and version) and reopens the port at that speed.
			Assert.Equal(new object[] { 9600, 8, "None", 2, "LF", "LF", 1 }, new object[] { panel.GetBaudRate(), panel.GetDataBits(), panel.GetParityName(), panel.GetStopBits(), panel.GetReceiveLineEnding(), panel.GetLineEndings(), panel.Version });
			Assert.NotNull(Receiver(host));
			Assert.True(host.Port.IsOpen);
			Assert.Equal(9600, host.Port.BaudRate);
			main.Dispose();
		}
	}

	[Fact]
	public void ProfilesAreExportedInOrderAndALoadStartsTheListAfresh()
	{
		SerialSettingsPanel panel = new SerialSettingsPanel();
		panel.SetMachineName("Lathe 2");
		panel.SetPortNumber(3);
		panel.SetBaudRate(19200);
		AppSettings.Products = new System.Collections.Generic.List<SerialSettingsPanel> { panel };
		File.Delete(AppSettings.DataFilePath);
		// With no data file, loading leaves the current list as it is.
		AppSettings.LoadProducts();
		Assert.Same(panel, AppSettings.Products.Single());
		AppSettings.ExportProducts();
		string data = File.ReadAllText(AppSettings.DataFilePath);
		// Export writes the port number, the machine name and the baud rate, each behind its own
		// key from the string table.
		Assert.Contains(StringTable.qs(-1832546850) + "3" + StringTable.qs(-1832536128) + StringTable.qs(-1832546864) + "Lathe 2", data);
		Assert.Contains(StringTable.qs(-1832546688) + "19200", data);
		MainForm main = new MainForm();
		// Building the main window sets each profile's label to its name and port on two lines.
		Assert.Equal("Lathe 2\r\nCOM3", UI.Get<Label>(panel, "label").Text);
		main.Dispose();
		AppSettings.LoadProducts();
		// A load that finds the file builds new profiles, so the old object is gone from the list.
		Assert.DoesNotContain(panel, AppSettings.Products);
	}

	[Fact]
	public void LayoutSettingsKeepTheEditorFontSize()
	{
		string path = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData) + StringTable.qs(-1832548287);
		ctlReceive receive = new ctlReceive(null, null, new SerialSettingsPanel(), false);
		UI.Get<TrackBar>(receive, "trkSize").Value = 14;
		// Applying the size stores it in AppSettings and writes it to the layout file.
		UI.Click(receive, "btnSizeApply_Click");
		Assert.Equal(14, AppSettings.EditorFontSize);
		Assert.Contains(StringTable.qs(-1832548240) + "14", File.ReadAllText(path));
		// Three keyed lines, which the assertion below reads back as theme index 4, font size 16
		// and density 2.
		File.WriteAllLines(path, new[] { StringTable.qs(-1832548254) + "4", StringTable.qs(-1832548240) + "16", StringTable.qs(-1832548194) + "2" });
		AppSettings.LoadLayoutSettings();
		Assert.Equal(new[] { 4, 16, 2 }, new[] { AppSettings.ThemeIndex, AppSettings.EditorFontSize, AppSettings.ThemeDensity });
		Assert.Equal(16f, UI.Get<RichTextBox>(new ctlReceive(null, null, new SerialSettingsPanel(), false), "rtbEdit").Font.Size);
	}

	[Fact]
	public void CodeTablesTranslateBetweenEiaAndAscii()
	{
		AppSettings.BuildCodeTables();
		foreach (char c in "0123456789ABCDEFGHIJKLMNOPQRSTUVWXYZ +-./%()")
		{
			// Every digit, capital, space and listed symbol survives decoding then encoding.
			Assert.Equal((byte)c, AppSettings.EncodeByte(AppSettings.DecodeByte((byte)c)));
		}
		Assert.Equal((byte)'0', AppSettings.EncodeByte(32));
		Assert.Equal(0x0D, AppSettings.EncodeByte(128));
		Assert.Equal(0x10, AppSettings.DecodeByte((byte)'a'));
		Assert.Equal(0, AppSettings.DecodeByte(200));
	}
}
