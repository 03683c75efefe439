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
		// Runs after InitializeComponent because it may touch designer-created controls; the true
		// argument is passed on first construction.
		this.UpdateState(true);
	}

	protected override void Dispose(bool e)
	{
		// Only dispose the designer container on an explicit Dispose call; on the finaliser path
		// (e false) managed components must not be touched.
		bool flag = !e || this.components == null;
		if (!flag)
		{
			this.components.Dispose();
		}
		base.Dispose(e);
	}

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
	public void UpdateState(bool e)
	{
		this.IsReady = e;
		this.label.Text = this.afx() + "\r\n" + this.afv() + (this.IsBusy ? " - open" : string.Empty);
	}

	public string afv() { return this.portName; }

	public void cv(int e) { this.portName = "COM" + e; }

	public int cv() { return AppSettings.ParseIntDigits(this.portName.Substring(3)); }

	public void ct(string e) { this.fileName = e; }

	public string afw() { return this.fileName; }

	public void cu(string e) { this.portDescription = e; }

	public string afx() { return this.portDescription; }

	public void cv(string e) { this.buffer = e; }

	public string afz() { return this.buffer; }

	public void cw(string e) { this.sentText = e; }

	public string cw() { return this.sentText; }

	public void cx(string e) { this.receivedText = e; }

	public string cx() { return this.receivedText; }

	public void cy(string e) { this.dataBitsText = e; }

	public string cy() { return this.dataBitsText; }

	public void cz(string e) { this.stopBitsText = e; }

	public string cz() { return this.stopBitsText; }

	public void cw(int e) { this.delay = e; }

	public int aga() { return this.delay; }

	public void da(string e) { this.handshakeText = e; }

	public string da() { return this.handshakeText; }

	public void cx(int e) { this.baudRate = e; }

	public int agb() { return this.baudRate; }

	public void cy(int e) { this.dataBits = e; }

	public int agc() { return this.dataBits; }

	public void db(string e) { this.parityName = e; }

	public string db() { return this.parityName; }

	public void cz(int e) { this.stopBits = e; }

	public int agd() { return this.stopBits; }

	public void dc(string e) { this.lineEndings = e; }

	public string dc() { return this.lineEndings; }

	public void da(int e) { this.readTimeout = e; }

	public int age() { return this.readTimeout; }

	public void db(int e) { this.writeTimeout = e; }

	public int agf() { return this.writeTimeout; }

	public void dd(string e) { this.startSequence = e; }

	public string dd() { return this.startSequence; }

	public void de(string e) { this.endSequence = e; }

	public string de() { return this.endSequence; }

	public void cu(bool e) { this.echoEnabled = e; }

	public bool afy() { return this.echoEnabled; }

	public void df(string e) { this.flowControlName = e; }

	public string df() { return this.flowControlName; }

	/// <summary>
	/// Setters for the values a port scan found; each writes the field of the matching accessor.
	/// </summary>
	public void WhatPortIsTied(int e) { this.cv(e); }

	public void WhatBaudRateIs(int e) { this.baudRate = e; }

	public void WhatDataBitsIs(int e) { this.dataBits = e; }

	public void WhatParityIs(string e) { this.parityName = e; }

	public void WhatStopBitsIs(int e) { this.stopBits = e; }

	public void WhatLineEndingIs(string e) { this.flowControlName = e; }

	/// <summary>
	/// Sets the send line endings: "CR", "LF" or "CRLF".
	/// </summary>
	public void ChangeGroupLineEndings(string e) { this.lineEndings = e; }

	public string GroupList() { return this.lineEndings; }

	private PictureBox pictureBox;

	private Label label;

	private IContainer components = null;

	private int counter = 0;

	private int offset = 0;

	private string buffer = string.Empty;

	private int step = 1;

	public string Title = string.Empty;

	public int Progress = 0;

	public bool IsBusy = false;

	public bool IsReady = false;

	private string portName = "COM1";

	private string portDescription = string.Empty;

	private string receivedText = string.Empty;

	private string sentText = string.Empty;

	public int Version = 1;

	private string parityName = " ";

	public bool AutoConnect = false;

	private string fileName = "";

	private int delay = 5;

	private string flowControlName = " ";

	/// <summary>
	/// Defaults describe a 2400 baud, 7 data bit, 1 stop bit link; the Text fields beside them hold
	/// the matching display strings and must be kept in step by hand.
	/// </summary>
	private int baudRate = 2400;

	private int dataBits = 7;

	private string dataBitsText = "7 битов";

	private int stopBits = 1;

	private string stopBitsText = "1 стоп бит";

	/// <summary>
	/// Timeouts are in milliseconds as SerialPort expects.
	/// </summary>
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

	public int Channel = 3;

	public int Timeout = 10;

	public string Locale = "Нет";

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

	public List<string> Entries = new List<string>();
}
