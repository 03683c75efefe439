/*
 * A topmost splash window with no control box that closes itself two seconds after loading. The
 * timer starts in the Load handler, and its tick closes and disposes the form.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Management;
using System.Threading;
using System.Windows.Forms;

public sealed class SplashForm : Form
{
	public SplashForm()
	{
		this.InitializeComponent();
		// If loadframe.png sits beside the executable, the auto-sized picture sets the form size;
		// otherwise the 284×261 designer client size stays.
		if (File.Exists(Application.StartupPath + "\\loadframe.png"))
		{
			this.pictureBoxFrame.Load(Application.StartupPath + "\\loadframe.png");
			base.Size = this.pictureBoxFrame.Size;
			base.CenterToScreen();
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
		this.components = new System.ComponentModel.Container();
		this.timer = new System.Windows.Forms.Timer(this.components);
		this.pictureBoxFrame = new PictureBox();
		((System.ComponentModel.ISupportInitialize)this.pictureBoxFrame).BeginInit();
		base.SuspendLayout();
		this.timer.Interval = 2000;
		this.timer.Tick += new EventHandler(this.Timer_Tick);
		this.pictureBoxFrame.Location = new Point(0, 0);
		this.pictureBoxFrame.Name = "pictureBoxFrame";
		this.pictureBoxFrame.Size = new Size(235, 217);
		this.pictureBoxFrame.SizeMode = PictureBoxSizeMode.AutoSize;
		this.pictureBoxFrame.TabIndex = 0;
		this.pictureBoxFrame.TabStop = false;
		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new Size(284, 261);
		base.ControlBox = false;
		base.Controls.Add(this.pictureBoxFrame);
		 base.FormBorderStyle = FormBorderStyle.FixedSingle;
		 base.MaximizeBox = false;
		 base.MinimizeBox = false;
		base.Name = "SplashForm";
		base.TopMost = true;
		base.Load += new EventHandler(this.SplashForm_Load);
		((System.ComponentModel.ISupportInitialize)this.pictureBoxFrame).EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	private void SplashForm_Load(object sender, EventArgs e)
	{
		this.timer.Enabled = true;
	}

	private void Timer_Tick(object sender, EventArgs e)
	{
		base.Close();
		base.Dispose();
	}

	private PictureBox pictureBoxFrame;

	private System.Windows.Forms.Timer timer;

	private IContainer components = null;
}
