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
