/*
 * A user control that keeps a reference to the shared settings profile and declares designer
 * control fields, a callback delegate type that takes the panel, a loading flag and an index list.
 * Its InitializeComponent creates only the component container, which Dispose releases.
 */
using System.Collections.Generic;
using System.ComponentModel;
using System.IO.Ports;
using System.Management;
using System.Windows.Forms;

public sealed partial class SerialMonitorPanel : UserControl
{
	/// <summary>
	/// The profile is stored after InitializeComponent and is shared with whoever created it, so
	/// Dispose leaves it alone.
	/// </summary>
	public SerialMonitorPanel(SerialSettingsPanel settings)
	{
		this.InitializeComponent();
		this.settings = settings;
	}

	/// <summary>
	/// Disposes the component container only when called with disposing true, then lets the base
	/// control release its own resources.
	/// </summary>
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
	}

	/// <summary>
	/// The target receives the panel instance itself as its argument.
	/// </summary>
	public delegate void UpdateCallback(SerialMonitorPanel panel);

	private Button button1;

	private GroupBox groupBox1;

	private Label label1;

	private Label label2;

	private Label label3;

	private ComboBox comboBox1;

	private ComboBox comboBox2;

	private ComboBox comboBox3;

	private Label label4;

	private ComboBox comboBox4;

	private CheckBox checkBox1;

	private CheckBox checkBox2;

	private Button button2;

	private ComboBox comboBox5;

	private ComboBox comboBox6;

	private CheckBox checkBox3;

	private Button button3;

	private TextBox textBox1;

	private Button button4;

	private TextBox textBox2;

	private ComboBox comboBox7;

	private ComboBox comboBox8;

	private Label label5;

	private Label label6;

	private Label label7;

	private Label label8;

	private TabControl tabControl1;

	private TabPage tabPage1;

	private Label label9;

	private Button button5;

	private TextBox textBox3;

	private TabPage tabPage2;

	private Label label10;

	private Label label11;

	private Button button6;

	private Button button7;

	private Label label12;

	private Label label13;

	private ComboBox comboBox9;

	private ComboBox comboBox10;

	private CheckBox checkBox4;

	private Label label14;

	private CheckBox checkBox5;

	private Label label15;

	private ComboBox comboBox11;

	private MenuStrip menuStrip1;

	private ToolStripMenuItem toolStripMenuItem1;

	private ToolStripMenuItem toolStripMenuItem2;

	private ToolStripSeparator toolStripSeparator1;

	private ToolStripMenuItem toolStripMenuItem3;

	private ToolStripMenuItem toolStripMenuItem4;

	private ToolStripSeparator toolStripSeparator2;

	private ToolStripMenuItem toolStripMenuItem5;

	private TabPage tabPage3;

	private TextBox textBox4;

	private Label label16;

	private ComboBox comboBox12;

	private ComboBox comboBox13;

	private Label label17;

	private Label label18;

	private TextBox textBox5;

	private Label label19;

	private Label label20;

	private TextBox textBox6;

	private GroupBox groupBox2;

	private Panel panel1;

	private CheckBox checkBox6;

	private CheckBox checkBox7;

	private Label label21;

	private ComboBox comboBox14;

	private Label label22;

	private CheckBox checkBox8;

	private Panel panel2;

	private Panel panel3;

	private Label label23;

	private Panel panel4;

	private Button button8;

	private PictureBox pictureBox1;

	private Label label24;

	private Label label25;

	private CheckBox checkBox9;

	private Label label26;

	private TextBox textBox7;

	private CheckBox checkBox10;

	private TextBox textBox8;

	private Panel panel5;

	private Label label27;

	private TextBox textBox9;

	private Label label28;

	private Button button9;

	private ComboBox comboBox15;

	private Label label29;

	private Label label30;

	private CheckBox checkBox11;

	private CheckBox checkBox12;

	private Label label31;

	private TextBox textBox10;

	private Label label32;

	private Panel panel6;

	private IContainer components = null;

	private bool isLoading = false;

	private SerialSettingsPanel settings;

	/// <summary>
	/// Holds an UpdateCallback and stays null until something assigns it.
	/// </summary>
	private SerialMonitorPanel.UpdateCallback updateCallback;

	/// <summary>
	/// Starts as an empty list created with the panel.
	/// </summary>
	private List<int> indices = new List<int>();
}
