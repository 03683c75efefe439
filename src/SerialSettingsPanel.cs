/*
 * Holds one serial connection profile and shows it as a small white card with a logo and two text
 * lines: the profile's name, and its port followed by " - open" while IsBusy is set. Callers read
 * and write the profile through Get/Set pairs and the What setters over private fields, while
 * flags and extra options are public fields. HostForm builds its SerialPort from these values,
 * sets IsBusy and then calls UpdateState to refresh the card. The constructor calls UpdateState
 * once, so the card shows the defaults before any setter runs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows.Forms;

public sealed partial class SerialSettingsPanel : UserControl
{
	public SerialSettingsPanel()
	{
		this.InitializeComponent();
		this.UpdateState(true);
	}

	protected override void Dispose(bool disposing)
	{
		// Only dispose the designer container on an explicit Dispose call; on the finaliser path
		// (disposing false) managed components must not be touched.
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// Places a 32-pixel logo on the left and a 130×38 label beside it, tall enough for the two
	/// lines UpdateState writes, inside a 176×46 bordered card.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		this.pictureBox = new PictureBox();
		this.label = new Label();
		((ISupportInitialize)this.pictureBox).BeginInit();
		base.SuspendLayout();
		this.pictureBox.Image = ImageResources.GetLogoImage();
		this.pictureBox.Location = new Point(3, 3);
		this.pictureBox.Name = "pictureBox";
		this.pictureBox.Size = new Size(32, 32);
		this.pictureBox.SizeMode = PictureBoxSizeMode.StretchImage;
		this.pictureBox.TabStop = false;
		this.label.Location = new Point(40, 3);
		this.label.Name = "label";
		this.label.Size = new Size(130, 38);
		base.BackColor = Color.White;
		base.BorderStyle = BorderStyle.FixedSingle;
		base.Controls.Add(this.pictureBox);
		base.Controls.Add(this.label);
		base.Name = "SerialSettingsPanel";
		base.Size = new Size(176, 46);
		((ISupportInitialize)this.pictureBox).EndInit();
		base.ResumeLayout(false);
	}

	/// <summary>
	/// Shows the profile's name, its port and whether a window has the port open.
	/// </summary>
	public void UpdateState(bool ready)
	{
		// IsReady only records the argument, and the text comes from the current fields. At start
		// this gives an empty first line and "COM1"; with name "Mill", COM3 and IsBusy set it
		// gives "Mill\r\nCOM3 - open". Setters never refresh the card, so UpdateState must be
		// called afterwards.
		this.IsReady = ready;
		this.label.Text = this.GetMachineName() + "\r\n" + this.GetPortName() + (this.IsBusy ? " - open" : string.Empty);
	}

	public string GetPortName() { return this.portName; }

	/// <summary>
	/// For example, 7 becomes "COM7", which GetPortName then returns.
	/// </summary>
	public void SetPortNumber(int value) { this.portName = "COM" + value; }

	/// <summary>
	/// Skips the first three characters, so "COM12" passes "12" to AppSettings.ParseIntDigits. Only
	/// this class's port setters write portName, and each prefixes "COM".
	/// </summary>
	public int GetPortNumber() { return AppSettings.ParseIntDigits(this.portName.Substring(3)); }

	public void SetFileName(string value) { this.fileName = value; }

	public string GetFileName() { return this.fileName; }

	public void SetMachineName(string value) { this.machineName = value; }

	public string GetMachineName() { return this.machineName; }

	public void SetLegacyFolder(string value) { this.legacyFolder = value; }

	public string GetLegacyFolder() { return this.legacyFolder; }

	public void SetSendFolder(string value) { this.sendFolder = value; }

	public string GetSendFolder() { return this.sendFolder; }

	public void SetReceiveFolder(string value) { this.receiveFolder = value; }

	public string GetReceiveFolder() { return this.receiveFolder; }

	public void SetDataBitsText(string value) { this.dataBitsText = value; }

	public string GetDataBitsText() { return this.dataBitsText; }

	public void SetStopBitsText(string value) { this.stopBitsText = value; }

	public string GetStopBitsText() { return this.stopBitsText; }

	public void SetDelay(int value) { this.delay = value; }

	public int GetDelay() { return this.delay; }

	public void SetHandshakeText(string value) { this.handshakeText = value; }

	public string GetHandshakeText() { return this.handshakeText; }

	public void SetBaudRate(int value) { this.baudRate = value; }

	public int GetBaudRate() { return this.baudRate; }

	public void SetDataBits(int value) { this.dataBits = value; }

	public int GetDataBits() { return this.dataBits; }

	public void SetParityName(string value) { this.parityName = value; }

	/// <summary>
	/// HostForm trims this value and parses it into Parity without regard to case. The default " "
	/// becomes empty and falls back to None.
	/// </summary>
	public string GetParityName() { return this.parityName; }

	public void SetStopBits(int value) { this.stopBits = value; }

	/// <summary>
	/// HostForm casts this number straight to StopBits, so 1 is One, 2 is Two and 3 is
	/// OnePointFive.
	/// </summary>
	public int GetStopBits() { return this.stopBits; }

	public void SetLineEndings(string value) { this.lineEndings = value; }

	public string GetLineEndings() { return this.lineEndings; }

	public void SetReadTimeout(int value) { this.readTimeout = value; }

	public int GetReadTimeout() { return this.readTimeout; }

	public void SetWriteTimeout(int value) { this.writeTimeout = value; }

	public int GetWriteTimeout() { return this.writeTimeout; }

	public void SetStartSequence(string value) { this.startSequence = value; }

	public string GetStartSequence() { return this.startSequence; }

	public void SetEndSequence(string value) { this.endSequence = value; }

	public string GetEndSequence() { return this.endSequence; }

	public void SetEchoEnabled(bool value) { this.echoEnabled = value; }

	public bool GetEchoEnabled() { return this.echoEnabled; }

	public void SetReceiveLineEnding(string value) { this.receiveLineEnding = value; }

	public string GetReceiveLineEnding() { return this.receiveLineEnding; }

	/// <summary>
	/// Setters for the values a port scan found; each writes the field of the matching accessor.
	/// </summary>
	public void WhatPortIsTied(int value) { this.SetPortNumber(value); }

	public void WhatBaudRateIs(int value) { this.baudRate = value; }

	public void WhatDataBitsIs(int value) { this.dataBits = value; }

	public void WhatParityIs(string value) { this.parityName = value; }

	public void WhatStopBitsIs(int value) { this.stopBits = value; }

	public void WhatLineEndingIs(string value) { this.receiveLineEnding = value; }

	/// <summary>
	/// Sets the send line endings: "CR", "LF" or "CRLF".
	/// </summary>
	public void ChangeGroupLineEndings(string value) { this.lineEndings = value; }

	/// <summary>
	/// Returns the same field that ChangeGroupLineEndings and SetLineEndings write.
	/// </summary>
	public string GroupList() { return this.lineEndings; }

	private PictureBox pictureBox;

	private Label label;

	private IContainer components = null;

	private int counter = 0;

	private int offset = 0;

	private string legacyFolder = string.Empty;

	private int step = 1;

	public string Title = string.Empty;

	public int Progress = 0;

	/// <summary>
	/// HostForm sets this while its port is open and clears it on close, and UpdateState reads it
	/// to add " - open".
	/// </summary>
	public bool IsBusy = false;

	/// <summary>
	/// Only UpdateState writes this flag, with HostForm passing false while its port is open.
	/// </summary>
	public bool IsReady = false;

	private string portName = "COM1";

	private string machineName = string.Empty;

	private string receiveFolder = string.Empty;

	private string sendFolder = string.Empty;

	/// <summary>
	/// HostForm picks the port handshake from this value, and the default 1 gives XON/XOFF.
	/// </summary>
	public int Version = 1;

	private string parityName = " ";

	/// <summary>
	/// HostForm passes this to each new receive panel it shows.
	/// </summary>
	public bool AutoConnect = false;

	private string fileName = "";

	private int delay = 5;

	private string receiveLineEnding = " ";

	/// <summary>
	/// Together with dataBits and stopBits, the defaults make a 2400-baud, 7-data-bit, one-stop-bit
	/// profile that HostForm opens without parity.
	/// </summary>
	private int baudRate = 2400;

	private int dataBits = 7;

	private string dataBitsText = "7 битов";

	private int stopBits = 1;

	private string stopBitsText = "1 стоп бит";

	private int readTimeout = 999;

	private int writeTimeout = 999;

	private string startSequence = "";

	private string endSequence = "";

	private bool echoEnabled = false;

	/// <summary>
	/// Line endings put after each line sent: "CR", "LF" or "CRLF".
	/// </summary>
	private string lineEndings = "CRLF";

	private string handshakeText = "Нет";

	public string Endpoint = " ";

	public string Region = " ";

	public int IdleSeconds = 3;

	public int Timeout = 10;

	public string RequestMarker = "Нет";

	public string Theme = string.Empty;

	public string Notes = string.Empty;

	public string Prefix = " ";

	public string Suffix = " ";

	public int Mode = 2;

	public string Format = "Отключены";

	public string Owner = string.Empty;

	public string Label = " ";

	public bool IsVerbose = false;

	public bool IsLogging = false;

	public bool IsDebug = false;

	/// <summary>
	/// Starts empty and is created with the panel.
	/// </summary>
	public List<string> Entries = new List<string>();
}
