/*
 * Hosts one panel at a time over a serial port described by a shared SerialSettingsPanel profile.
 * ReopenPort and ScanPort close any current port, build a new SerialPort, show a receive or scan
 * panel and then open the port. A successful open starts a background thread that polls every 20
 * ms. That thread hands bytes straight to a scan panel, or uses Invoke so a receive panel reads
 * them on the UI thread. Messages go into a log list, the latest is shown after the caption, and
 * closing the form stops reading and closes the port.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using easyDnc5;

public sealed partial class HostForm : Form
{
	[DllImport("user32.dll", EntryPoint = "SetParent")]
	private static extern IntPtr SetParent(IntPtr hWndChild, IntPtr hWndNewParent);

	[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
	private static extern IntPtr SendMessage(IntPtr hWnd, int msg, int wParam, int lParam);

	public HostForm(SerialSettingsPanel settings)
	{
		this.InitializeComponent();
		this.settings = settings;
		// When the legacy store is off, the window is made borderless and placed at the screen
		// origin with its size taken from AppSettings, so WindowWidth and WindowHeight must
		// already be loaded before this form is built.
		if (!AppSettings.UseLegacyStore)
		{
			 base.StartPosition = FormStartPosition.Manual;
			 base.FormBorderStyle = FormBorderStyle.None;
			 base.ControlBox = false;
			 base.MinimizeBox = false;
			 base.MaximizeBox = false;
			this.Left = 0;
			this.Top = 0;
			this.Height = AppSettings.WindowHeight;
			this.Width = AppSettings.WindowWidth;
		}
		// Both delegates are built once, so the reader thread can pass the same instance to Invoke
		// on every poll.
		this.readAction = new HostForm.StepAction(this.ReadArrivedData);
		this.stoppedAction = new HostForm.StepAction(this.ReportReadingStopped);
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	/// <summary>
	/// panelContent is added before panelTop, so panelTop docks first along the top and
	/// panelContent fills what is left below it.
	/// </summary>
	private void InitializeComponent()
	{
		this.components = new Container();
		this.panelTop = new Panel();
		this.pictureBoxLogo = new PictureBox();
		this.labelCaption = new Label();
		this.buttonClose = new Button();
		this.panelContent = new Panel();
		this.panelTop.SuspendLayout();
		((ISupportInitialize)this.pictureBoxLogo).BeginInit();
		base.SuspendLayout();
		this.panelTop.BackColor = Color.White;
		this.panelTop.Controls.Add(this.labelCaption);
		this.panelTop.Controls.Add(this.pictureBoxLogo);
		this.panelTop.Controls.Add(this.buttonClose);
		this.panelTop.Dock = DockStyle.Top;
		this.panelTop.Name = "panelTop";
		this.panelTop.Size = new Size(600, 26);
		this.pictureBoxLogo.Dock = DockStyle.Left;
		this.pictureBoxLogo.Image = ImageResources.GetLogoImage();
		this.pictureBoxLogo.Name = "pictureBoxLogo";
		this.pictureBoxLogo.Size = new Size(26, 26);
		this.pictureBoxLogo.SizeMode = PictureBoxSizeMode.StretchImage;
		this.pictureBoxLogo.TabStop = false;
		this.labelCaption.Dock = DockStyle.Fill;
		this.labelCaption.Name = "labelCaption";
		this.labelCaption.TextAlign = ContentAlignment.MiddleLeft;
		this.buttonClose.Dock = DockStyle.Right;
		this.buttonClose.Name = "buttonClose";
		this.buttonClose.Size = new Size(44, 26);
		this.buttonClose.Text = "X";
		this.buttonClose.Click += new EventHandler(this.buttonClose_Click);
		this.panelContent.Dock = DockStyle.Fill;
		this.panelContent.Name = "panelContent";
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(600, 500);
		base.Controls.Add(this.panelContent);
		base.Controls.Add(this.panelTop);
		base.Name = "HostForm";
		base.ResizeEnd += new EventHandler(this.HostForm_ResizeEnd);
		base.FormClosing += new FormClosingEventHandler(this.HostForm_FormClosing);
		this.panelTop.ResumeLayout(false);
		((ISupportInitialize)this.pictureBoxLogo).EndInit();
		base.ResumeLayout(false);
	}

	/// <summary>
	/// Opens the port afresh from the profile and shows a new receive panel on it. A port that
	/// does not open is reported through Log, and the window stays.
	/// </summary>
	public void ReopenPort()
	{
		// Closing first clears isRunning and ends the old reader thread before Port is replaced.
		this.ClosePort();
		Parity parity;
		// Enum.TryParse also accepts any letter case and numeric strings. The profile's default "
		// " trims to empty, fails to parse and falls back to None.
		if (!Enum.TryParse(this.settings.GetParityName().Trim(), true, out parity))
		{
			parity = Parity.None;
		}
		// The stop-bit number is cast straight to StopBits, so 1 is One, 2 is Two and 3 is
		// OnePointFive.
		this.Port = new SerialPort(this.settings.GetPortName(), this.settings.GetBaudRate(), parity, this.settings.GetDataBits(), (StopBits)this.settings.GetStopBits());
		// Versions 1, 3 and 4 use XON/XOFF, 2 RTS/CTS, 6 both, and the others none.
		switch (this.settings.Version)
		{
			case 1:
			case 3:
			case 4:
				this.Port.Handshake = Handshake.XOnXOff;
				break;
			case 2:
				this.Port.Handshake = Handshake.RequestToSend;
				break;
			case 6:
				this.Port.Handshake = Handshake.RequestToSendXOnXOff;
				break;
		}
		this.packetSender = new PacketSender(this.Port, this.settings);
		// The panel is shown before OpenPort starts the reader, so the thread's first poll already
		// finds a ctlReceive to feed.
		this.ShowPanel(new ctlReceive(this.Port, this.packetSender, this.settings, this.settings.AutoConnect));
		this.OpenPort();
	}

	/// <summary>
	/// Opens the port at the scan's first speed, 8 data bits and no parity, and shows a port scan.
	/// </summary>
	public void ScanPort()
	{
		this.ClosePort();
		// One stop bit is used, and the handshake is left at SerialPort's default of none.
		this.Port = new SerialPort(this.settings.GetPortName(), 9600, Parity.None, 8, StopBits.One);
		this.ShowPanel(new ctlPortScan(this.settings));
		this.OpenPort();
	}

	private void ShowPanel(UserControl panel)
	{
		UserControl old = this.currentPanel;
		panel.Dock = DockStyle.Fill;
		// The new panel is added before the old one is removed, so panelContent is never left
		// empty.
		this.panelContent.Controls.Add(panel);
		this.currentPanel = panel;
		if (old != null)
		{
			// The old panel may be the one whose button asked for this, so it goes once its
			// handler has returned.
			this.panelContent.Controls.Remove(old);
			this.BeginInvoke(new MethodInvoker(old.Dispose));
		}
	}

	private void OpenPort()
	{
		// For example, machine "Mill" on COM3 gives "Mill COM3", and Log appends its messages to
		// this base text.
		this.Caption = this.settings.GetMachineName() + " " + this.settings.GetPortName();
		this.labelCaption.Text = this.Caption;
		try
		{
			this.Port.Open();
		}
		catch (Exception ex)
		{
			this.Log(this.Port.PortName + ": " + ex.Message);
			// After a failed open, isRunning stays false from ClosePort, no reader starts and the
			// profile stays marked free.
			return;
		}
		// IsBusy is set before UpdateState, so the settings card shows " - open".
		this.settings.IsBusy = true;
		this.settings.UpdateState(false);
		this.isRunning = true;
		Thread reader = new Thread(this.ReadPort);
		// A background thread does not keep the process running once the foreground threads have
		// ended.
		reader.IsBackground = true;
		reader.Start();
	}

	private void ClosePort()
	{
		// Clearing isRunning before closing lets the reader's catch tell a deliberate stop from a
		// failure.
		this.isRunning = false;
		try
		{
			if (this.Port != null && this.Port.IsOpen)
			{
				this.Port.Close();
			}
		}
		catch
		{
		}
		this.settings.IsBusy = false;
		this.settings.UpdateState(true);
	}

	/// <summary>
	/// Mono raises no DataReceived, so this thread polls the port and hands each arrival on.
	/// </summary>
	private void ReadPort()
	{
		SerialPort port = this.Port;
		// The loop also ends when Port has been replaced, so an old thread exits even after a
		// newer OpenPort has set isRunning true again.
		while (this.isRunning && port == this.Port)
		{
			try
			{
				if (port.BytesToRead > 0)
				{
					ctlPortScan scan = this.currentPanel as ctlPortScan;
					if (scan != null)
					{
						// A scan panel is fed on this reader thread, not on the UI thread.
						scan.DataReceived_Event(port);
					}
					else
					{
						// Invoke blocks until ReadArrivedData has drained the buffer, so the next
						// poll cannot see the same bytes again.
						base.Invoke(this.readAction);
					}
				}
			}
			catch
			{
				// Only unexpected failures are reported. A port that vanishes while running is
				// logged, but a stop through ClosePort or form closing ends silently.
				if (this.isRunning && !this.isClosing && port == this.Port)
				{
					try
					{
						// Invoke can itself throw when the form is already gone, so that error is
						// swallowed as well.
						base.Invoke(this.stoppedAction);
					}
					catch
					{
					}
				}
				return;
			}
			Thread.Sleep(20);
		}
	}

	private void ReadArrivedData()
	{
		// This runs on the UI thread. Read may return fewer bytes than BytesToRead reported, so
		// the buffer is trimmed to count, and bytes read while no ctlReceive is shown are dropped.
		byte[] data = new byte[this.Port.BytesToRead];
		int count = this.Port.Read(data, 0, data.Length);
		Array.Resize(ref data, count);
		ctlReceive receive = this.currentPanel as ctlReceive;
		if (receive != null)
		{
			receive.processRxData(data);
		}
	}

	private void ReportReadingStopped()
	{
		// This runs on the UI thread after the reader thread has already returned.
		this.isRunning = false;
		this.Log("Reading from " + this.Port.PortName + " stopped.");
	}

	/// <summary>
	/// Adds a message to the window's log and shows it after the caption.
	/// </summary>
	public void Log(string message)
	{
		this.lines.Add(message);
		// Only the latest message is shown, two spaces after Caption, while earlier ones remain in
		// lines.
		this.labelCaption.Text = this.Caption + "  " + message;
	}

	public void Log(RichTextBox box)
	{
		// Appends every line of the box without changing the caption.
		this.lines.AddRange(box.Lines);
	}

	public string GetLog()
	{
		// Lines are joined with CRLF, and an empty log gives an empty string.
		return string.Join("\r\n", this.lines.ToArray());
	}

	public void ClearLog()
	{
		this.lines.Clear();
	}

	private void HostForm_ResizeEnd(object sender, EventArgs e)
	{
		ctlReceive receive = this.currentPanel as ctlReceive;
		if (receive != null)
		{
			receive.resizeEnd_Event(sender, e);
		}
	}

	private void buttonClose_Click(object sender, EventArgs e)
	{
		base.Close();
	}

	private void HostForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		// isClosing is set before ClosePort, so a reader failure during shutdown does not Invoke
		// on the closing form.
		this.isClosing = true;
		this.ClosePort();
	}

	private delegate void StepAction();

	private Panel panelTop;

	private Label labelCaption;

	private Button buttonClose;

	/// <summary>
	/// ReopenPort and ScanPort replace this each time, and reader threads compare against it to
	/// know when to stop.
	/// </summary>
	public SerialPort Port;

	private Panel panelContent;

	private PictureBox pictureBoxLogo;

	private PacketSender packetSender;

	private UserControl currentPanel;

	private SerialSettingsPanel settings;

	private Size originalSize;

	private HostForm.StepAction readAction;

	private HostForm.StepAction stoppedAction;

	private IContainer components = null;

	private bool isClosing = false;

	private int stepIndex = 0;

	private bool isRunning = false;

	public string Caption = string.Empty;

	private List<string> lines = new List<string>();

	private int lineIndex = 0;
}
