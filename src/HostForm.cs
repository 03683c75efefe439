using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Management;
using System.Runtime.InteropServices;
using System.Windows.Forms;

public sealed partial class HostForm : Form
{
	/// <summary>
	/// Win32 imports; SetParent reparents a native window under another handle, SendMessage posts a
	/// raw message with integer parameters.
	/// </summary>
	[DllImport("user32.dll", EntryPoint = "SetParent")]
	private static extern IntPtr SetParent(IntPtr p0, IntPtr p1);

	[DllImport("user32.dll", EntryPoint = "SendMessage", CharSet = CharSet.Auto)]
	private static extern IntPtr SendMessage(IntPtr p0, int p1, int p2, int p3);

	public HostForm(SerialSettingsPanel e)
	{
		this.InitializeComponent();
		this.settings = e;
		// When the legacy store is off, the window is made borderless and placed at the screen
		// origin with its size taken from AppSettings, so WindowX and WindowY must already be
		// loaded before this form is built.
		bool flag = AppSettings.UseLegacyStore;
		if (!flag)
		{
			 base.StartPosition = FormStartPosition.Manual;
			 base.FormBorderStyle = FormBorderStyle.None;
			 base.ControlBox = false;
			 base.MinimizeBox = false;
			 base.MaximizeBox = false;
			this.Left = 0;
			this.Top = 0;
			// Height and Width are set after the border is removed so the size applies to the
			// borderless frame.
			this.Height = AppSettings.WindowY;
			this.Width = AppSettings.WindowX;
		}
		// Delegates are created once here so they can be passed to Invoke from non-UI threads
		// without allocating each time.
		this.firstStepAction = new HostForm.StepAction(this.RunFirstStep);
		this.secondStepAction = new HostForm.StepAction(this.RunSecondStep);
	}

	protected override void Dispose(bool e)
	{
		bool flag = !e || this.components == null;
		if (!flag)
		{
			this.components.Dispose();
		}
		base.Dispose(e);
	}

	private delegate void StepAction();

	private Panel panelTop;

	private Label labelCaption;

	private Button buttonClose;

	public SerialPort Port;

	private Panel panelContent;

	private PictureBox pictureBoxLogo;

	private PacketSender packetSender;

	private UserControl currentPanel;

	private SerialSettingsPanel settings;

	private Size originalSize;

	private HostForm.StepAction firstStepAction;

	private HostForm.StepAction secondStepAction;

	private IContainer components = null;

	private bool isClosing = false;

	private int stepIndex = 0;

	private bool isRunning = false;

	public string Caption = string.Empty;

	private List<string> lines = new List<string>();

	private int lineIndex = 0;
}
