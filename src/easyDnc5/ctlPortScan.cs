/*
 * Infers serial port settings from raw incoming bytes, in three stages that run one after another:
 * baud rate, then data bits and parity, then the line-ending character. Input arrives through
 * DataReceived_Event, which moves the work to the UI thread and calls ScanReceivedData. Each call
 * reads what is buffered, moves the pending stage forward and appends the decoded text to the rich
 * text box. Counters kept in fields carry each stage over many reads, while a one-second timer
 * counts idle time that each read resets. Accept writes the port's settings into the
 * SerialSettingsPanel and reopens the port through the host form; Cancel only reopens it.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using System.IO.Ports;
namespace easyDnc5
{
    public class ctlPortScan : UserControl
    {
        SerialSettingsPanel settings;
        #region "Variables"
        /// <summary>
        /// Stage flags: a stage is tested only after the one before it is set, and no shown code
        /// clears them.
        /// </summary>
        bool baudRateDetected = false;
        bool dataBitsDetected = false;
        /// <summary>
        /// sevenBitCount adds up every byte above 127 over all reads and is never reset;
        /// plainRunCount counts consecutive bytes at or below 127 and drops to zero at each high
        /// byte.
        /// </summary>
        int sevenBitCount = 0;
        int plainRunCount = 0;
        bool lineEndingCharDetected = false;
        char lineEndingChar = '\0';
        /// <summary>
        /// Net score for the speed under trial: plus one for each digit or uppercase letter, minus
        /// one for any other byte. It is cleared when the speed is accepted or changed.
        /// </summary>
        int baudHitCount = 0;
        /// <summary>
        /// Both counts add up over reads until a line ending is chosen, then stop changing.
        /// </summary>
        int lfCharCount = 0;
        int crCharCount = 0;
        bool scanStarted = false;
        /// <summary>
        /// Timer ticks since the last read.
        /// </summary>
        int idleTickCount = 0;
        #endregion
        /// <summary>
        /// Lets Invoke run the scan on the UI thread.
        /// </summary>
        delegate void SerialDataHandler(SerialPort p);
        SerialDataHandler scanDelegate;
        /// <summary>
        /// The settings panel gets line-ending group changes during the scan and all results on
        /// Accept.
        /// </summary>
        public ctlPortScan(SerialSettingsPanel settings)
        {
            InitializeComponent();
            scanDelegate = new SerialDataHandler(ScanReceivedData);
            this.settings = settings;
        }
        private void ScanReceivedData(SerialPort port)
        {
            #region " First Run "
            // The first read hides the buttons, shows the wait image and starts the idle timer.
            // scanStarted makes this happen once.
            if (!scanStarted)
            {
                btnAccept.Visible = false;
                btnCancel.Visible = false;
                picKeep.Visible = true;
                scanStarted = true;
                rtb.Clear();
                tmrKeep.Enabled = true;
            }
            #endregion
            string data = String.Empty;

            // BytesToRead may be zero. The array is then empty and nothing is appended. A failed
            // read leaves the array empty, and a short read cuts it to the bytes read.
            byte[] bytes = new byte[port.BytesToRead];
            int count = 0;
            try
            {
                count = port.Read(bytes, 0, bytes.Length);
            }
            catch { }
            Array.Resize(ref bytes, count);
            // Code page 437 gives one character for each byte, so the text keeps one character per
            // byte read.
            data = System.Text.Encoding.GetEncoding(437).GetString(bytes);
            #region " Detection "
            bool scrollDown = false;
            byte b = 0;
            if (!baudRateDetected)
            {
                foreach (byte x in bytes)
                {
                    b = x;
                    // Bytes above 127 lose their high bit before the test, so a byte carrying a
                    // high bit can still count; 177 becomes 49 and counts as the digit '1'.
                    if (b > 127)
                    {
                        b -= 128;
                    }
                    if ((b >= 48 & b <= 57) | (b >= 65 & b <= 90))
                    {
                        baudHitCount += 1;
                    }
                    else
                    {
                        baudHitCount -= 1;
                    }
                }
                // The score carries across reads. For example, 40 good bytes then 30 more gives 70
                // and the speed is accepted; a score of exactly 50 is not enough.
                if (baudHitCount > 50)
                {
                    baudRateDetected = true;
                    baudHitCount = 0;

                    lblBaudDetect.Text = "BAUD RATE DETECTED";
                    lblLineEnding.Text = "Scanning for Data Bits..";
                }
                if (baudHitCount < -200)
                {
                    // lblBaudRate holds the speed under trial. The speeds cycle 9600, 19200,
                    // 38400, 57600, 115200, 4800, then back to 9600. Text outside this list is left
                    // as it is and parsed as it stands.
                    switch (lblBaudRate.Text)
                    {
                        case "9600":
                            lblBaudRate.Text = "19200";
                            break;
                        case "19200":
                            lblBaudRate.Text = "38400";
                            break;
                        case "38400":
                            lblBaudRate.Text = "57600";
                            break;
                        case "57600":
                            lblBaudRate.Text = "115200";
                            break;
                        case "115200":
                            lblBaudRate.Text = "4800";
                            break;
                        case "4800":
                            lblBaudRate.Text = "9600";
                            break;
                    }
                    baudHitCount = 0;
                    // Bytes received at the old speed are dropped so they do not count against the
                    // new one.
                    port.BaudRate = AppSettings.ParseIntDigits(lblBaudRate.Text);
                    port.DiscardInBuffer();
                }
            }
            else
            {
                if (!dataBitsDetected)
                {
                    foreach (byte x in bytes)
                    {
                        b = x;
                        if (b > 127)
                        {
                            sevenBitCount += 1;
                            plainRunCount = 0;
                        }
                        else
                        {
                            plainRunCount += 1;
                        }
                    }
                    // The 7-bit test comes first: 21 high bytes over any number of reads switch
                    // the port to 7 data bits and even parity. Without that, 101 plain bytes in a
                    // row accept the port's data bits and parity as they are.
                    if (sevenBitCount > 20)
                    {
                        dataBitsDetected = true;
                        port.DataBits = 7;
                        port.Parity = Parity.Even;
                        lblBaudDetect.Text = "DATA BITS DETECTED";
                    }
                    else
                    {
                        if (plainRunCount > 100)
                        {
                            dataBitsDetected = true;
                            lblBaudDetect.Text = "DATA BITS DETECTED";
                        }
                    }
                }
                else
                {
                    if (!lineEndingCharDetected)
                    {
                        foreach (byte x in bytes)
                        {
                            b = x;
                            if (b == 10)
                            {
                                lfCharCount += 1;
                            }
                            if (b == 13)
                            {
                                crCharCount += 1;
                            }
                        }
                        // Both line-ending tests run on the same read. When both counts pass their
                        // limits, the carriage-return branch runs last and its choice of
                        // lineEndingChar stands.
                        if (lfCharCount > 5)
                        {
                            lineEndingCharDetected = true;
                            lineEndingChar = '\n';
                            lblLineEnding.Text += "\nDuplicated Line Feeds Detected\n";
                            if (crCharCount > 1)
                            {
                                settings.ChangeGroupLineEndings("CRLF");
                            }
                            else
                            {
                                settings.ChangeGroupLineEndings("LF");
                            }
                            lblLineEnding.Text += "Setting Line Endings to " + settings.GroupList() + ".";
                        }
                        // Example: 9 carriage returns with any line feed sets CRLF; with none it
                        // sets CR.
                        if (crCharCount > 8)
                        {
                            lineEndingCharDetected = true;
                            lineEndingChar = '\r';
                            lblLineEnding.Text += "\nDuplicated Carriage Returns\n";
                            if (lfCharCount > 0)
                            {
                                settings.ChangeGroupLineEndings("CRLF");
                            }
                            else
                            {
                                settings.ChangeGroupLineEndings("CR");
                            }
                            lblLineEnding.Text += "Setting Line Endings to " + settings.GroupList() + ".";
                        }
                    } //'.LineEndingCharDetected
                }  //.DataBitsDetected
            }  //.BaudRateDetected
            #endregion
            #region " Line Ending "
            // Once a line ending is chosen, the text loses every ÿ character and the other ending
            // character, so only the chosen one breaks lines in the box.
            if (lineEndingCharDetected)
            {
                data = data.Replace("ÿ", "");
                if (lineEndingChar == '\n')
                {
                    data = data.Replace('\r'.ToString(), string.Empty);
                }
                else
                {
                    data = data.Replace('\n'.ToString(), string.Empty);
                }
                if (data.IndexOf(lineEndingChar) > -1)
                {
                    scrollDown = true;
                }
            }
            #endregion
            rtb.AppendText(data);
            if (scrollDown)
            {
                rtb.ScrollToCaret();
            }
            // Any read, even an empty one, resets the idle count, so the timer cannot end the scan
            // while reads keep coming.
            idleTickCount = 0;
            return;
        }
        /// <summary>
        /// May be called from the serial port's thread. Invoke runs the scan on the UI thread and
        /// waits for it; any exception from Invoke or from the scan is swallowed here.
        /// </summary>
        public void DataReceived_Event(SerialPort port)
        {
            if (this.rtb.InvokeRequired)
            {
                try
                {
                    object[] args = { port };
                    this.Invoke(this.scanDelegate, args);
                }
                catch { }
            }
            else
            {
                ScanReceivedData(port);
            }
        }
        private void ctlPortScan_Load(Object sender, EventArgs e)
        {
            // Puts the wait image at the Accept button's height and hides it until the first read.
            picKeep.Top = btnAccept.Top;
            picKeep.BringToFront();
            picKeep.Visible = false;
        }
        private void btnAccept_Click(object sender, EventArgs e)
        {
            // Needs ParentForm to be a HostForm and the port name to have at least three
            // characters. For example, "COM3" becomes "3", which is parsed to 3.
            string s = ((HostForm)this.ParentForm).Port.PortName;
            s = s.Substring(3);
            settings.WhatPortIsTied(AppSettings.ParseIntDigits(s));
            settings.WhatBaudRateIs(((HostForm)this.ParentForm).Port.BaudRate);
            // Even parity only comes from the 7-bit choice in the scan; any other parity is
            // recorded as 8 bits, no parity.
            if (((HostForm)this.ParentForm).Port.Parity == Parity.Even)
            {
                settings.WhatDataBitsIs(7);
                settings.WhatParityIs("Even");
            }
            else
            {
                settings.WhatDataBitsIs(8);
                settings.WhatParityIs("None");
            }
            // Two stop bits are recorded whatever the port uses.
            settings.WhatStopBitsIs(2);
            // Any value other than a line feed is recorded as CR, including '\0' when no line
            // ending was found.
            if (lineEndingChar == '\n')
            {
                settings.WhatLineEndingIs("LF");
            }
            else
            {
                settings.WhatLineEndingIs("CR");
            }
            settings.Version = 1;
            ((HostForm)this.ParentForm).ReopenPort();
        }

        /// <summary>
        /// Ticks once a second. Counts 1 to 3 keep waiting; the fourth tick with no read in between
        /// ends the scan and brings back the buttons.
        /// </summary>
        private void tmrKeep_Tick(object sender, EventArgs e)
        {
            idleTickCount += 1;
            if (idleTickCount > 3)
            {
                tmrKeep.Enabled = false;
                picKeep.Visible = false;
                btnCancel.Visible = true;
                btnAccept.Visible = true;
                // With no baud rate found, the text is replaced with a wrong-port message. With a
                // baud rate but no line ending, a hint is appended. When every stage is done,
                // nothing is added.
                if (!baudRateDetected)
                {
                    rtb.Text = "You have set your tied port to the wrong port";
                }
                else if (!lineEndingCharDetected)
                {
                    rtb.AppendText("\nThis can mean you have your Talk Port set to the wrong port, try another or your device is not sending mill data.\n");
                    rtb.ScrollToCaret();
                }
            }
        }

        /// <summary>
        /// Reopens the port without writing any settings.
        /// </summary>
        private void btnCancel_Click(Object sender, EventArgs e)
        {
            ((HostForm)this.ParentForm).ReopenPort();
        }

        #region " Designer "
        private IContainer components = null;
        private RichTextBox rtb;
        private Panel pnlLeft;
        private Label lblTitle;
        private Label lblLineEnding;
        private Label lblBaudDetect;
        private Label lblBaudRate;
        private Button btnAccept;
        private Timer tmrKeep;
        private PictureBox picKeep;
        private Button btnCancel;
        private PictureBox picLogo;

        /// <summary>
        /// Disposes the designer's components, including the timer, before the base control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds the layout. lblBaudRate starts at "9600", the first speed tried; Accept starts
        /// hidden, and the timer stays off until the first read turns it on.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            ComponentResourceManager resources = new ComponentResourceManager(typeof(ctlPortScan));
            rtb = new RichTextBox();
            tmrKeep = new Timer(components);
            pnlLeft = new Panel();
            picLogo = new PictureBox();
            picKeep = new PictureBox();
            btnAccept = new Button();
            btnCancel = new Button();
            lblLineEnding = new Label();
            lblBaudDetect = new Label();
            lblBaudRate = new Label();
            lblTitle = new Label();
            pnlLeft.SuspendLayout();
            ((ISupportInitialize)picLogo).BeginInit();
            ((ISupportInitialize)picKeep).BeginInit();
            this.SuspendLayout();
            //
            // rtb
            //
            rtb.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
            rtb.BorderStyle = BorderStyle.FixedSingle;
            rtb.Location = new Point(125, 0);
            rtb.Name = "rtb";
            rtb.Size = new Size(390, 541);
            rtb.TabIndex = 31;
            rtb.Text = resources.GetString("rtb.Text");
            rtb.WordWrap = false;
            //
            // tmrKeep
            //
            tmrKeep.Interval = 1000;
            tmrKeep.Tick += new EventHandler(tmrKeep_Tick);
            //
            // pnlLeft
            //
            pnlLeft.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            pnlLeft.BackColor = Color.White;
            pnlLeft.BackgroundImageLayout = ImageLayout.None;
            pnlLeft.Controls.Add(picLogo);
            pnlLeft.Controls.Add(picKeep);
            pnlLeft.Controls.Add(btnAccept);
            pnlLeft.Controls.Add(btnCancel);
            pnlLeft.Controls.Add(lblLineEnding);
            pnlLeft.Controls.Add(lblBaudDetect);
            pnlLeft.Controls.Add(lblBaudRate);
            pnlLeft.Controls.Add(lblTitle);
            pnlLeft.Location = new Point(3, 0);
            pnlLeft.Name = "pnlLeft";
            pnlLeft.Size = new Size(121, 541);
            pnlLeft.TabIndex = 34;
            //
            // picLogo
            //
            picLogo.Image = ImageResources.GetLogoImage();
            picLogo.Location = new Point(25, 40);
            picLogo.Name = "picLogo";
            picLogo.Size = new Size(65, 59);
            picLogo.TabIndex = 35;
            picLogo.TabStop = false;
            //
            // picKeep
            //
            picKeep.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            picKeep.Image = ImageResources.GetWaitImage();
            picKeep.Location = new Point(41, 432);
            picKeep.Name = "picKeep";
            picKeep.Size = new Size(49, 50);
            picKeep.SizeMode = PictureBoxSizeMode.StretchImage;
            picKeep.TabIndex = 33;
            picKeep.TabStop = false;
            //
            // btnAccept
            //
            btnAccept.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnAccept.Location = new Point(68, 488);
            btnAccept.Name = "btnAccept";
            btnAccept.Size = new Size(40, 31);
            btnAccept.TabIndex = 32;
            btnAccept.Text = "Accept";
            btnAccept.UseVisualStyleBackColor = true;
            btnAccept.Visible = false;
            btnAccept.Click += new EventHandler(btnAccept_Click);
            //
            // btnCancel
            //
            btnCancel.Anchor = AnchorStyles.Bottom | AnchorStyles.Left;
            btnCancel.Location = new Point(10, 488);
            btnCancel.Name = "btnCancel";
            btnCancel.Size = new Size(52, 31);
            btnCancel.TabIndex = 34;
            btnCancel.Text = "Cancel";
            btnCancel.UseVisualStyleBackColor = true;
            btnCancel.Click += new EventHandler(btnCancel_Click);
            //
            // lblLineEnding
            //
            lblLineEnding.Location = new Point(7, 159);
            lblLineEnding.Name = "lblLineEnding";
            lblLineEnding.Size = new Size(80, 13);
            lblLineEnding.TabIndex = 31;
            //
            // lblBaudDetect
            //
            lblBaudDetect.Location = new Point(7, 146);
            lblBaudDetect.Name = "lblBaudDetect";
            lblBaudDetect.Size = new Size(80, 13);
            lblBaudDetect.TabIndex = 30;
            //
            // lblBaudRate
            //
            lblBaudRate.Location = new Point(7, 133);
            lblBaudRate.Name = "lblBaudRate";
            lblBaudRate.Size = new Size(80, 13);
            lblBaudRate.TabIndex = 29;
            lblBaudRate.Text = "9600";
            //
            // lblTitle
            //
            lblTitle.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left;
            lblTitle.BackColor = Color.Transparent;
            lblTitle.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = Color.Gray;
            lblTitle.ImageAlign = ContentAlignment.TopLeft;
            lblTitle.Location = new Point(7, 12);
            lblTitle.Margin = new Padding(0);
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(108, 25);
            lblTitle.TabIndex = 28;
            lblTitle.Text = "Port Scan";
            lblTitle.TextAlign = ContentAlignment.TopCenter;
            //
            // ctlPortScan
            //
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Controls.Add(pnlLeft);
            this.Controls.Add(rtb);
            this.Name = "ctlPortScan";
            this.Size = new Size(517, 547);
            this.Load += new EventHandler(ctlPortScan_Load);
            pnlLeft.ResumeLayout(false);
            ((ISupportInitialize)picLogo).EndInit();
            ((ISupportInitialize)picKeep).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
