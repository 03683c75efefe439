using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The MDI container: one tile for each profile, with the windows of the machines and the
/// registration form as its children.
/// </summary>
public sealed partial class MainForm : Form
{
	public MainForm()
	{
		this.InitializeComponent();
		// Without a loaded profile there is still one machine, with the panel's own defaults.
		if (AppSettings.Products.Count == 0)
		{
			AppSettings.Products.Add(new SerialSettingsPanel());
		}
		foreach (SerialSettingsPanel panel in AppSettings.Products)
		{
			this.AddTile(panel);
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		this.components = new Container();
		this.menuStrip = new MenuStrip();
		this.menuItemAbout = new ToolStripMenuItem();
		this.panelMachines = new FlowLayoutPanel();
		this.menuStrip.SuspendLayout();
		base.SuspendLayout();
		this.menuStrip.Items.Add(this.menuItemAbout);
		this.menuStrip.Name = "menuStrip";
		this.menuItemAbout.Name = "menuItemAbout";
		this.menuItemAbout.Text = "About";
		this.menuItemAbout.Click += new EventHandler(this.menuItemAbout_Click);
		this.panelMachines.AutoScroll = true;
		this.panelMachines.BackColor = Color.WhiteSmoke;
		this.panelMachines.Dock = DockStyle.Left;
		this.panelMachines.FlowDirection = FlowDirection.TopDown;
		this.panelMachines.Name = "panelMachines";
		this.panelMachines.Size = new Size(196, 600);
		this.panelMachines.WrapContents = false;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(1000, 620);
		base.Controls.Add(this.panelMachines);
		base.Controls.Add(this.menuStrip);
		base.IsMdiContainer = true;
		base.MainMenuStrip = this.menuStrip;
		base.Name = "MainForm";
		base.StartPosition = FormStartPosition.CenterScreen;
		base.Text = AppSettings.ProductName;
		base.Shown += new EventHandler(this.MainForm_Shown);
		base.FormClosing += new FormClosingEventHandler(this.MainForm_FormClosing);
		this.menuStrip.ResumeLayout(false);
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private void AddTile(SerialSettingsPanel panel)
	{
		Panel row = new Panel();
		Button open = new Button();
		Button scan = new Button();
		row.Size = new Size(180, 80);
		panel.UpdateState(true);
		panel.Location = new Point(0, 0);
		open.Location = new Point(0, 50);
		open.Size = new Size(86, 26);
		open.Text = "Open";
		open.Click += delegate { this.OpenMachine(panel, false); };
		scan.Location = new Point(90, 50);
		scan.Size = new Size(86, 26);
		scan.Text = "Port scan";
		scan.Click += delegate { this.OpenMachine(panel, true); };
		row.Controls.Add(panel);
		row.Controls.Add(open);
		row.Controls.Add(scan);
		this.panelMachines.Controls.Add(row);
	}

	/// <summary>
	/// Opens the machine's window, receiving or scanning its port. Nothing opens while the
	/// licence keeps the program locked.
	/// </summary>
	public HostForm OpenMachine(SerialSettingsPanel panel, bool scan)
	{
		if (AppSettings.IsLocked)
		{
			return null;
		}
		this.CloseMachine(panel.GetPortName());
		this.SetWindowSize();
		HostForm host = new HostForm(panel);
		host.MdiParent = this;
		host.Show();
		if (scan)
		{
			host.ScanPort();
		}
		else
		{
			host.ReopenPort();
		}
		return host;
	}

	/// <summary>
	/// Closes the window of the machine on the given port.
	/// </summary>
	public void CloseMachine(string portName)
	{
		foreach (Form child in base.MdiChildren)
		{
			HostForm host = child as HostForm;
			if (host != null && host.Port != null && host.Port.PortName == portName)
			{
				host.Close();
			}
		}
	}

	/// <summary>
	/// Children are borderless at the origin with the size of the MDI client area.
	/// </summary>
	private void SetWindowSize()
	{
		foreach (Control control in base.Controls)
		{
			if (control is MdiClient)
			{
				AppSettings.WindowWidth = control.ClientSize.Width;
				AppSettings.WindowHeight = control.ClientSize.Height;
			}
		}
	}

	private void ShowAbout()
	{
		this.SetWindowSize();
		AppSettings.ShowAboutForm(string.Empty, AppSettings.ProductName);
	}

	private void menuItemAbout_Click(object sender, EventArgs e)
	{
		this.ShowAbout();
	}

	private void MainForm_Shown(object sender, EventArgs e)
	{
		// Unregistered or expired: the registration form comes up by itself.
		if (AppSettings.CountdownSeconds < 61)
		{
			this.ShowAbout();
		}
	}

	private void MainForm_FormClosing(object sender, FormClosingEventArgs e)
	{
		AppSettings.ExportProducts();
	}

	private MenuStrip menuStrip;

	private ToolStripMenuItem menuItemAbout;

	private FlowLayoutPanel panelMachines;

	private IContainer components = null;
}
