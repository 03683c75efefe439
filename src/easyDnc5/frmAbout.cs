/*
 * Shows the product's about and activation panel: version and user details, a splash image, and
 * four boxes for a 16-character key. On load, AppSettings.CountdownSeconds and the length of
 * AppSettings.EncodedSerial decide which message, labels and buttons appear, and may prefill the
 * boxes. Submit normalises the typed key and runs a first round of checks. When a 16-character key
 * passes none of them, making pbLock visible fires its VisibleChanged handler, which runs a
 * second, parameterless check routine. Every path that completes ends in CloseForm, which detaches
 * the form from its parent before closing it.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace easyDnc5
{
	/// <summary>
	/// Summary description for frmAbout.
	/// </summary>
	public class frmAbout : System.Windows.Forms.Form
	{ 
		private System.Windows.Forms.PictureBox pbLogo;
		private System.Windows.Forms.Button btnSubmit;
		private System.Windows.Forms.Label labProgram;
        private System.Windows.Forms.Label labVersion;
		private System.Windows.Forms.Label labCopyright;
		private System.Windows.Forms.Label labVersion2;
		private System.Windows.Forms.Label labVersion3;
		private System.Windows.Forms.Label labVersion4;
		private System.Windows.Forms.TextBox tbA;
		private System.Windows.Forms.TextBox tbB;
		private System.Windows.Forms.TextBox tbC;
		private System.Windows.Forms.TextBox tbD;
		private System.Windows.Forms.Button btnReset;
		private System.Windows.Forms.Label labRegBy;
		private System.Windows.Forms.Panel pnlRegCode;
        private System.Windows.Forms.TextBox tb4;
        private System.Windows.Forms.TextBox tb3;
        private System.Windows.Forms.TextBox tb2;
        private System.Windows.Forms.TextBox tb1;
        private System.Windows.Forms.Label label1;

        private Button btnPurchase;
		private Label labWeb;
        private WebBrowser webBrowser1;
        private PictureBox pbLock;
        private Panel pnlMain;
        /// <summary>
        /// Public text fields that callers may read or set; nothing in this form reads them.
        /// </summary>
        public String Caption = "Type the Activation Key and Click Submit.";
        public string MsgText = String.Empty;

		/// <summary>
		/// Required designer variable.
		/// </summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Fills the labels shown next to the "User:" and "Version:" captions, then picks the
		/// splash image.
		/// </summary>
		public frmAbout()
		{
			//
			// Required for Windows Form Designer support
			//
			InitializeComponent();
			
			// labCopyright sits beside the "User:" caption in the layout, so it shows the user
			// code despite its name.
			labCopyright.Text = AppSettings.UserCode;
			labVersion2.Text = AppSettings.GetAppVersion().Major + "." + AppSettings.GetAppVersion().Minor + "." + AppSettings.GetAppVersion().Build;
			if (AppSettings.GetAppVersion().Revision > 0)
				labVersion2.Text += "." + AppSettings.GetAppVersion().Revision;
			// The runtime suffix is decided only by Environment.Version.Major; any major version
			// other than 4 is labelled 2.0.
			if (System.Environment.Version.Major == 4)
                labVersion2.Text += " (.NET 4.x)";
			else
                labVersion2.Text += " (.NET 2.0)";

            // A Splash.gif beside the executable takes precedence over the built-in images;
            // otherwise UseLegacyStore chooses between the two resources.
            if (System.IO.File.Exists(Application.StartupPath + @"\Splash.gif"))
                pbLogo.Load(Application.StartupPath + @"\Splash.gif");
            else
                if (AppSettings.UseLegacyStore)
                    pbLogo.Image = ImageResources.Splash1;
                else
                    pbLogo.Image = ImageResources.Splash;
            
   		}

		#region CODE: BUTTON SUBMIT CLICK
		/// <summary>
		/// First check routine, wired to the Submit button; the order of the tests matters because
		/// each one returns early.
		/// </summary>
		private void btnSubmit_Click(object sender, System.EventArgs e)
		{
			string sError = string.Empty;
			// The four boxes are trimmed and joined. Characters typed into tbA are limited to A-Z
			// and 0-9 by NextTextBox_KeyPress, but tbB to tbD are only uppercased.
			string sRes = tbA.Text.Trim() + tbB.Text.Trim() + tbC.Text.Trim() + tbD.Text.Trim();
			// Letter O in either case becomes zero, and dashes and lowercase l are removed, so
			// "AB-Co" becomes "ABC0". Uppercase L is kept.
			sRes = sRes.Replace('O','0');
			sRes = sRes.Replace('o','0');
			sRes = sRes.Replace("-",string.Empty);
            sRes = sRes.Replace("l", string.Empty);
			
			// Empty input acts like Close. Once the registered layout hides the key panel, Submit
			// therefore just closes the form.
			if (sRes == string.Empty)
			{
				CloseForm();
				return;
			}
			
			// A key equal to the stored serial, or one containing RRRR anywhere, is refused and
			// the boxes are cleared. This check runs only when a stored serial longer than one
			// character exists.
			if (AppSettings.EncodedSerial.Length > 1)
			{
				if( sRes == AppSettings.EncodedSerial || sRes.IndexOf("RRRR")  > -1 )
				{
					MessageBox.Show("You are using invalid access code to activate this product.\n\n" +
						"If you think this is an error, please contact the support of " + AppSettings.ProductName + ".");

                    tbA.Text = String.Empty;
                    tbB.Text = String.Empty;
                    tbC.Text = String.Empty;
                    tbD.Text = String.Empty;
					return;
				}
            }

            // For a key of the length given by these two AppSettings.ParseIntDigits results, two
            // pairs of slices are compared; if both pairs match, the bare "Please contact
            // support." message is shown.
            if (sRes.Length == (AppSettings.ParseIntDigits("16") / AppSettings.ParseIntDigits("1")))
            {
                if (sRes.Substring(1, AppSettings.ParseIntDigits("4")) == sRes.Substring(AppSettings.ParseIntDigits("12"), 4) && sRes.Substring(5, AppSettings.ParseIntDigits("5")) == sRes.Substring(6, 5))
                {
                    ShowSupportMessage(sError);
                    return;
                }
            }

			// Here the markers must start at index 2 or later, because IndexOf must return more
			// than 1: "ABRRRR..." passes but "RRRR..." does not. Otherwise a 16-character key
			// passes when its last two characters equal AppSettings.ComputeXorHash of the first
			// 14.
			if (sRes.IndexOf("RRRR") > 1 || sRes.IndexOf("EXTENDED") > 1 || (sRes.Length == 16 && sRes.Substring(14,2) == AppSettings.ComputeXorHash(sRes.Substring(0,14))))
			{
				// Once UsageCount is above 3, even a passing key is refused and the form stays
				// open.
				if (AppSettings.UsageCount > 3)
				{
					MessageBox.Show(AppSettings.ProductName + ": The Registration Code is invalid. Please contact the support of " + AppSettings.ProductName + ".");
					return;
				}
				// Sets CountdownSeconds to 60 and records the key through RegisterUsage before the
				// confirmation; control then falls through to CloseForm.
				AppSettings.CountdownSeconds = 60;
				AppSettings.RegisterUsage(sRes);
				MessageBox.Show("Good job. You entered a valid Activation Key."
					+ "\nPlease first verify this is correct and then ‘Purchase Now’.");
			}
            else
            {
                // The error text uses the raw, untrimmed box lengths: boxes of 4, 4, 4 and 3
                // characters give ".4443.[key]".
                if (sRes.Trim().Length != 16)
                {
                    sError = "." + tbA.Text.Length + tbB.Text.Length + tbC.Text.Length + tbD.Text.Length + ".[" + sRes + "]";
                    ShowSupportMessage(sError);
                    return;
                }
                // Showing the lock raises VisibleChanged, which starts the second check. If the
                // lock is already visible, no event is raised, so both message helpers hide it
                // again.
                pbLock.Visible = true;
                return;
            }
			CloseForm();
		}

        /// <summary>
        /// Hides the lock before the message box, so a later failure can raise VisibleChanged
        /// again. An empty sError shows only the base text.
        /// </summary>
        private void ShowSupportMessage(string sError)
        {
            pbLock.Visible = false;
            string str2 = "Please contact support.";
            if (sError != string.Empty)
            {
                str2 = "(" + sError + ") - " + str2;
            }
            MessageBox.Show(str2);
        }

        /// <summary>
        /// Second check routine, started from pbLock_VisibleChanged with the same key normalisation
        /// as the button handler.
        /// </summary>
        private void btnSubmit_Click()
        {
            string sError = string.Empty;
            string sRes = tbA.Text.Trim() + tbB.Text.Trim() + tbC.Text.Trim() + tbD.Text.Trim();

            sRes = sRes.Replace('O', '0');
            sRes = sRes.Replace('o', '0');
            sRes = sRes.Replace("-", string.Empty);
            sRes = sRes.Replace("l", string.Empty);

            if (sRes.Length == 16)
            {
                // The last two characters must equal AppSettings.ComputeSumCheck of the first 14.
                // On a mismatch, the error shows both values: "..", then the typed pair, then the
                // computed pair.
                string sCheckNumber = AppSettings.ComputeSumCheck(sRes.Substring(0, 14));

                if (sRes.Substring(14) != sCheckNumber)
                {
                    sError = ".." + sRes.Substring(14) + sCheckNumber + ".[" + sRes + "]";
                    ShowActivationMessage(sError);
                    return;
                }

                // Unlike the first routine, the marker is matched at any position here.
                if (sRes.IndexOf("EXTENDED") > -1)
                {
                    ShowActivationMessage(sError);
                    return;
                }

                // Only keys whose first four characters give a value above 4999 reach the serial
                // comparison; lower values fall through to CloseForm with no change.
                if (AppSettings.ParseIntDigits(sRes.Substring(0, 4)) > 4999)
                {
                    // A match activates the key and sets CountdownSeconds to 428 before closing. A
                    // mismatch shows the message below, hides the lock and leaves the form open.
                    if (sRes == AppSettings.BuildSerialKey())
                    {
                        AppSettings.ActivateKey(sRes);
                        AppSettings.CountdownSeconds = 428;
                    }
                    else
                    {
                        MessageBox.Show("Product activated successfully. Demo Mode disabled.\nDays: " + AppSettings.CountdownSeconds
                        + "\n\n" + "Thank you for buying " + AppSettings.ProductName + "\nDo not forget to apply latest updates of " + AppSettings.ProductName + ".");
                        pbLock.Visible = false;
                        return;
                    }
                }
            }
            else
            {
                // Wrong-length input gets the same length-based error text as the first routine;
                // empty input closes the form.
                if (sRes.Trim().Length > 0)
                {
                    sError = "." + tbA.Text.Length + tbB.Text.Length + tbC.Text.Length + tbD.Text.Length + ".[" + sRes + "]";
                    ShowActivationMessage(sError);
                    return;
                }
            }
            CloseForm();
        }

        /// <summary>
        /// Same text as ShowSupportMessage, but here the lock stays visible until the message box
        /// is dismissed.
        /// </summary>
        private void ShowActivationMessage(string sError)
        {
            string str2 = "Please contact support.";
            if (sError != string.Empty)
            {
                str2 = "(" + sError + ") - " + str2;
            }
            MessageBox.Show(str2);
            pbLock.Visible = false;
        }

        /// <summary>
        /// Expects the form to be hosted as a control inside a parent form, since ParentForm is
        /// dereferenced before Close.
        /// </summary>
        private void CloseForm()
        {
            this.ParentForm.Controls.Remove(this);
            this.Close();
        }

        #endregion

        #region CODE: BUTTON RESET CLICK
        private void btnReset_Click(object sender, System.EventArgs e)
        {
            CloseForm();
        }
        #endregion

        #region CODE: frmABout form on load procedure
        /// <summary>
        /// When UseLegacyStore is off, the form becomes a borderless surface at the top left, sized
        /// from AppSettings.WindowWidth and WindowHeight, with pnlMain centred. With a width of
        /// 1024, pnlMain.Left is 512 - 192 = 320 because of integer division.
        /// </summary>
        private void frmAbout_Load(object sender, System.EventArgs e)
        {
            if (!AppSettings.UseLegacyStore)
            {
                this.StartPosition = FormStartPosition.Manual;
                this.FormBorderStyle = FormBorderStyle.None;
                this.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
                this.Left = 0;
                this.Top = 0;
                this.Height = AppSettings.WindowHeight;
                this.Width = AppSettings.WindowWidth;
                pnlMain.Left = this.Width / 2 - pnlMain.Width / 2;
                pnlMain.Top = this.Height / 2 - pnlMain.Height / 2;
            }

            this.Text = AppSettings.ProductName;

            labWeb.Text = "Days Used: " + AppSettings.CountdownSeconds + " days";
            labWeb.Visible = false;
            // The branches run from expired (below 1), through below 14, to below 61 with a stored
            // serial shorter than 5 or shorter than 10. Anything else gets the registered layout.
            if (AppSettings.CountdownSeconds < 1)
            {
                MessageBox.Show("This is an unregistered copy of " + AppSettings.ProductName + "." +
                    "\nThe expired time has been used up. You are no longer able to use it." +
                    "\nPlease follow the instructions below to register the software." +
                    "\n" +
                    "\nThank you for using " + AppSettings.ProductName + ".", AppSettings.ProductName + " - Registration",
                    MessageBoxButtons.OK, MessageBoxIcon.Information);
                labRegBy.Text = "This program is not fully registered or it may have expired.";
                btnReset.Visible = false;
                labWeb.Text = "Please first DISABLE your antivirus software before you copy the blocks.";
                labWeb.Visible = true;
                // A stored serial of exactly 16 characters is split back into the four boxes.
                // Setting the boxes raises TextChanged, which enables Submit, so disabling Submit
                // afterwards is what leaves it off.
                if (AppSettings.EncodedSerial.Length == 16)
                {
                    tbA.Text = AppSettings.EncodedSerial.Substring(0, 4);
                    tbB.Text = AppSettings.EncodedSerial.Substring(4, 4);
                    tbC.Text = AppSettings.EncodedSerial.Substring(8, 4);
                    tbD.Text = AppSettings.EncodedSerial.Substring(12, 4);
                    labWeb.Text = "You need latest updates to fix your Activation Key.";
                }
                // Submit stays disabled until the user edits a box, because every box's
                // TextChanged is wired to btnEntire_GotFocus.
                btnSubmit.Enabled = false;
            }
            else
            {
                if (AppSettings.CountdownSeconds < 14)
                {
                    MessageBox.Show("You are using the unregistered version." +
                        "\n\nRemaining Days: " + AppSettings.CountdownSeconds + "/14 days." +
                        "\n" +
                        "\nthis evaluation version is for ONE-COMPUTER and it will expire after two weeks: " + AppSettings.ProductName + "." +
                        "\nThe expired time has been used up. You are no longer able to use it." +
                        "\nPlease follow the instructions below to register the software." +
                        "\n" +
                        "\nThank you for using " + AppSettings.ProductName + ".", AppSettings.ProductName + " - Registration",
                        MessageBoxButtons.OK, MessageBoxIcon.Information);
                    labRegBy.Text = "This program is not fully registered.";
                    labWeb.Visible = true;
                    if (AppSettings.EncodedSerial.Length == 16)
                    {
                        tbA.Text = AppSettings.EncodedSerial.Substring(0, 4);
                        tbB.Text = AppSettings.EncodedSerial.Substring(4, 4);
                        tbC.Text = AppSettings.EncodedSerial.Substring(8, 4);
                        tbD.Text = AppSettings.EncodedSerial.Substring(12, 4);
                    }
                    btnSubmit.Enabled = false;
                }
                else
                {
                    // This branch shows a warning but leaves labRegBy unchanged.
                    if ((AppSettings.CountdownSeconds < 61) && (AppSettings.EncodedSerial.Length < 5))
                    {
                        MessageBox.Show("The unregistered version of " + AppSettings.ProductName + " will stop working." +
                            "\n\nRemaining Days: " + AppSettings.CountdownSeconds + "/60 days." +
                            "\n" +
                            "\n" + AppSettings.ProductName + " has a 14 days grace period before it counts execution days to expire." +
                            "\nThe evaluation version is for ONE-COMPUTER only." +
                            "\nAfter it expires, you will be unable to use this program." +
                            "\nDo not forget to talk with your manager prior to purchase it." +
                            "\n" +
                            "\nThank you for using " + AppSettings.ProductName + ".", AppSettings.ProductName + " - Registration",
                            MessageBoxButtons.OK, MessageBoxIcon.Information);
                        btnSubmit.Enabled = false;
                        if (AppSettings.EncodedSerial.Length < 10)
                            labWeb.Visible = true;
                    }
                    else
                    {
                        if ((AppSettings.CountdownSeconds < 61) && (AppSettings.EncodedSerial.Length < 10))
                        {
                            labRegBy.Text = "This program is not fully registered.";
                            btnSubmit.Enabled = false;
                            if (AppSettings.EncodedSerial.Length < 10)
                                labWeb.Visible = true;
                        }
                        else
                        {
                            // In the registered layout, the key panel, Purchase and Close are
                            // hidden and Submit stays enabled. Submit then sees empty boxes and
                            // closes the form.
                            btnPurchase.Visible = false;
                            btnReset.Visible = false;
                            pnlRegCode.Visible = false;
                            btnSubmit.Enabled = true;
                            labWeb.Text = String.Empty;
                            labWeb.Visible = false;
                        }
                    }
                }
            }
        }
        #endregion

        /// <summary>
        /// Wired to TextChanged, not focus, on all four key boxes; any edit, including a
        /// programmatic one, enables Submit.
        /// </summary>
        private void btnEntire_GotFocus(object sender, System.EventArgs e)
        {
            btnSubmit.Enabled = true;
        }

        #region CODE: KEY UP FOR ALL TEXT BOXES
        /// <summary>
        /// Used only by tbA. Backspace passes unchanged, letters and digits are uppercased, and any
        /// other key becomes the null character so it is not inserted.
        /// </summary>
        private void NextTextBox_KeyPress(object sender, System.Windows.Forms.KeyPressEventArgs e)
        {
            if (e.KeyChar == (byte)(Keys.Back))
                return;

            if ((char.ToUpper(e.KeyChar) >= 'A' && char.ToUpper(e.KeyChar) <= 'Z') || (char.ToUpper(e.KeyChar) >= '0' && char.ToUpper(e.KeyChar) <= '9'))
                e.KeyChar = char.ToUpper(e.KeyChar);
            else
                e.KeyChar = (char)0;
        }
        #endregion

        #region CODE: WebBrowser1 WINDOW LOADED PROCEDURE
        /// <summary>
        /// Enables the Purchase button when the loaded page text contains a fixed marker; nothing
        /// in this form starts a navigation.
        /// </summary>
        private void webBrowser1_Navigated(object sender, System.Windows.Forms.WebBrowserNavigatedEventArgs e)
        {
            string sResult = webBrowser1.DocumentText;
            if (sResult.IndexOf("203.0.113.10") > -1)
            {
                btnPurchase.Text = "Purchase Now";
                btnPurchase.Enabled = true;
            }
        }
        #endregion

        private void btnPurchase_Click(object sender, EventArgs e)
        {
            AppSettings.OpenTarget("http://www.vendor.example/Order.aspx");
        }

        /// <summary>
        /// Runs the second check only when the lock is being shown and the trimmed boxes total
        /// exactly 16 characters. Hiding the lock also raises this event, but the Visible test
        /// ignores it.
        /// </summary>
        private void pbLock_VisibleChanged(object sender, EventArgs e)
        {
            if (pbLock.Visible && (tbA.Text.Trim() + tbB.Text.Trim() + tbC.Text.Trim() + tbD.Text.Trim()).Length == 16)
            {
                btnSubmit_Click();
            }
        }

        /// <summary>
        /// Used by tbB, tbC and tbD; it uppercases every character without filtering.
        /// </summary>
        private void register1_KeyPress(object sender, KeyPressEventArgs e)
        {
            e.KeyChar = char.ToUpper(e.KeyChar);
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code
        /// <summary>
        /// Wires the key boxes' TextChanged to btnEntire_GotFocus, tbA to a filtering KeyPress
        /// handler and the other boxes to an uppercase-only one. It also creates pbLock hidden,
        /// with the VisibleChanged hook that drives the second check.
        /// </summary>
        private void InitializeComponent()
        {
            this.btnSubmit = new System.Windows.Forms.Button();
            this.labProgram = new System.Windows.Forms.Label();
            this.labVersion = new System.Windows.Forms.Label();
            this.labCopyright = new System.Windows.Forms.Label();
            this.labVersion2 = new System.Windows.Forms.Label();
            this.labVersion3 = new System.Windows.Forms.Label();
            this.labVersion4 = new System.Windows.Forms.Label();
            this.tbA = new System.Windows.Forms.TextBox();
            this.tbB = new System.Windows.Forms.TextBox();
            this.tbC = new System.Windows.Forms.TextBox();
            this.tbD = new System.Windows.Forms.TextBox();
            this.btnReset = new System.Windows.Forms.Button();
            this.labRegBy = new System.Windows.Forms.Label();
            this.pnlRegCode = new System.Windows.Forms.Panel();
            this.tb4 = new System.Windows.Forms.TextBox();
            this.tb3 = new System.Windows.Forms.TextBox();
            this.tb2 = new System.Windows.Forms.TextBox();
            this.tb1 = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.btnPurchase = new System.Windows.Forms.Button();
            this.labWeb = new System.Windows.Forms.Label();
            this.webBrowser1 = new System.Windows.Forms.WebBrowser();
            this.pnlMain = new System.Windows.Forms.Panel();
            this.pbLock = new System.Windows.Forms.PictureBox();
            this.pbLogo = new System.Windows.Forms.PictureBox();
            this.pnlRegCode.SuspendLayout();
            this.pnlMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLock)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).BeginInit();
            this.SuspendLayout();
            // 
            // btnSubmit
            // 
            this.btnSubmit.Location = new System.Drawing.Point(278, 181);
            this.btnSubmit.Name = "btnSubmit";
            this.btnSubmit.Size = new System.Drawing.Size(91, 27);
            this.btnSubmit.TabIndex = 1;
            this.btnSubmit.Text = "Submit";
            this.btnSubmit.UseVisualStyleBackColor = true;
            this.btnSubmit.Click += new System.EventHandler(this.btnSubmit_Click);
            // 
            // labProgram
            // 
            this.labProgram.AutoSize = true;
            this.labProgram.BackColor = System.Drawing.Color.White;
            this.labProgram.Location = new System.Drawing.Point(179, 85);
            this.labProgram.Name = "labProgram";
            this.labProgram.Size = new System.Drawing.Size(88, 13);
            this.labProgram.TabIndex = 14;
            this.labProgram.Text = "All rights reserved.";
            // 
            // labVersion
            // 
            this.labVersion.AutoSize = true;
            this.labVersion.BackColor = System.Drawing.Color.White;
            this.labVersion.Location = new System.Drawing.Point(179, 68);
            this.labVersion.Name = "labVersion";
            this.labVersion.Size = new System.Drawing.Size(126, 13);
            this.labVersion.TabIndex = 13;
            this.labVersion.Text = "DNC Communication";
            // 
            // labCopyright
            // 
            this.labCopyright.AutoSize = true;
            this.labCopyright.BackColor = System.Drawing.Color.White;
            this.labCopyright.Location = new System.Drawing.Point(225, 41);
            this.labCopyright.Name = "labCopyright";
            this.labCopyright.Size = new System.Drawing.Size(42, 13);
            this.labCopyright.TabIndex = 12;
            this.labCopyright.Text = "Version:";
            // 
            // labVersion2
            // 
            this.labVersion2.AutoSize = true;
            this.labVersion2.BackColor = System.Drawing.Color.White;
            this.labVersion2.Location = new System.Drawing.Point(225, 24);
            this.labVersion2.Name = "labVersion2";
            this.labVersion2.Size = new System.Drawing.Size(42, 13);
            this.labVersion2.TabIndex = 11;
            this.labVersion2.Text = "Version:";
            // 
            // labVersion3
            // 
            this.labVersion3.AutoSize = true;
            this.labVersion3.BackColor = System.Drawing.Color.White;
            this.labVersion3.Location = new System.Drawing.Point(179, 41);
            this.labVersion3.Name = "labVersion3";
            this.labVersion3.Size = new System.Drawing.Size(40, 13);
            this.labVersion3.TabIndex = 10;
            this.labVersion3.Text = "User:";
            // 
            // labVersion4
            // 
            this.labVersion4.AutoSize = true;
            this.labVersion4.BackColor = System.Drawing.Color.White;
            this.labVersion4.Location = new System.Drawing.Point(177, 24);
            this.labVersion4.Name = "labVersion4";
            this.labVersion4.Size = new System.Drawing.Size(42, 13);
            this.labVersion4.TabIndex = 9;
            this.labVersion4.Text = "Version:";
            // 
            // tbA
            // 
            this.tbA.Location = new System.Drawing.Point(10, 15);
            this.tbA.Name = "tbA";
            this.tbA.Size = new System.Drawing.Size(66, 20);
            this.tbA.TabIndex = 15;
            this.tbA.TextChanged += new System.EventHandler(this.btnEntire_GotFocus);
            this.tbA.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.NextTextBox_KeyPress);
            // 
            // tbB
            // 
            this.tbB.Location = new System.Drawing.Point(82, 15);
            this.tbB.Name = "tbB";
            this.tbB.Size = new System.Drawing.Size(66, 20);
            this.tbB.TabIndex = 16;
            this.tbB.TextChanged += new System.EventHandler(this.btnEntire_GotFocus);
            this.tbB.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.register1_KeyPress);
            // 
            // tbC
            // 
            this.tbC.Location = new System.Drawing.Point(154, 15);
            this.tbC.Name = "tbC";
            this.tbC.Size = new System.Drawing.Size(66, 20);
            this.tbC.TabIndex = 17;
            this.tbC.TextChanged += new System.EventHandler(this.btnEntire_GotFocus);
            this.tbC.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.register1_KeyPress);
            // 
            // tbD
            // 
            this.tbD.Location = new System.Drawing.Point(226, 15);
            this.tbD.Name = "tbD";
            this.tbD.Size = new System.Drawing.Size(66, 20);
            this.tbD.TabIndex = 18;
            this.tbD.TextChanged += new System.EventHandler(this.btnEntire_GotFocus);
            this.tbD.KeyPress += new System.Windows.Forms.KeyPressEventHandler(this.register1_KeyPress);
            // 
            // btnReset
            // 
            this.btnReset.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnReset.Location = new System.Drawing.Point(181, 181);
            this.btnReset.Name = "btnReset";
            this.btnReset.Size = new System.Drawing.Size(91, 27);
            this.btnReset.TabIndex = 19;
            this.btnReset.Text = "Close";
            this.btnReset.UseVisualStyleBackColor = true;
            this.btnReset.Click += new System.EventHandler(this.btnReset_Click);
            // 
            // labRegBy
            // 
            this.labRegBy.AutoSize = true;
            this.labRegBy.Location = new System.Drawing.Point(7, 0);
            this.labRegBy.Name = "labRegBy";
            this.labRegBy.Size = new System.Drawing.Size(132, 13);
            this.labRegBy.TabIndex = 20;
            this.labRegBy.Text = "Activation Key:";
            // 
            // pnlRegCode
            // 
            this.pnlRegCode.Controls.Add(this.tb4);
            this.pnlRegCode.Controls.Add(this.tb3);
            this.pnlRegCode.Controls.Add(this.tb2);
            this.pnlRegCode.Controls.Add(this.tb1);
            this.pnlRegCode.Controls.Add(this.label1);
            this.pnlRegCode.Controls.Add(this.labRegBy);
            this.pnlRegCode.Controls.Add(this.tbA);
            this.pnlRegCode.Controls.Add(this.tbB);
            this.pnlRegCode.Controls.Add(this.tbD);
            this.pnlRegCode.Controls.Add(this.tbC);
            this.pnlRegCode.Location = new System.Drawing.Point(42, 134);
            this.pnlRegCode.Name = "pnlRegCode";
            this.pnlRegCode.Size = new System.Drawing.Size(305, 41);
            this.pnlRegCode.TabIndex = 21;
            // 
            // tb4
            // 
            this.tb4.Location = new System.Drawing.Point(201, 60);
            this.tb4.Name = "tb4";
            this.tb4.Size = new System.Drawing.Size(58, 20);
            this.tb4.TabIndex = 25;
            // 
            // tb3
            // 
            this.tb3.Location = new System.Drawing.Point(138, 60);
            this.tb3.Name = "tb3";
            this.tb3.Size = new System.Drawing.Size(58, 20);
            this.tb3.TabIndex = 24;
            // 
            // tb2
            // 
            this.tb2.Location = new System.Drawing.Point(74, 60);
            this.tb2.Name = "tb2";
            this.tb2.Size = new System.Drawing.Size(58, 20);
            this.tb2.TabIndex = 23;
            // 
            // tb1
            // 
            this.tb1.Location = new System.Drawing.Point(10, 60);
            this.tb1.Name = "tb1";
            this.tb1.Size = new System.Drawing.Size(58, 20);
            this.tb1.TabIndex = 22;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(7, 46);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(284, 13);
            this.label1.TabIndex = 21;
            this.label1.Text = "Registration Code:";
            // 
            // btnPurchase
            // 
            this.btnPurchase.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnPurchase.Location = new System.Drawing.Point(13, 181);
            this.btnPurchase.Name = "btnPurchase";
            this.btnPurchase.Size = new System.Drawing.Size(91, 27);
            this.btnPurchase.TabIndex = 22;
            this.btnPurchase.Text = "Purchase Now";
            this.btnPurchase.UseVisualStyleBackColor = true;
            this.btnPurchase.Click += new System.EventHandler(this.btnPurchase_Click);
            // 
            // labWeb
            // 
            this.labWeb.AutoSize = true;
            this.labWeb.BackColor = System.Drawing.Color.White;
            this.labWeb.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.labWeb.ForeColor = System.Drawing.Color.Red;
            this.labWeb.Location = new System.Drawing.Point(177, 110);
            this.labWeb.Name = "labWeb";
            this.labWeb.Size = new System.Drawing.Size(158, 16);
            this.labWeb.TabIndex = 23;
            this.labWeb.Text = "Not registered";
            // 
            // webBrowser1
            // 
            this.webBrowser1.Location = new System.Drawing.Point(708, 12);
            this.webBrowser1.MinimumSize = new System.Drawing.Size(20, 20);
            this.webBrowser1.Name = "webBrowser1";
            this.webBrowser1.Size = new System.Drawing.Size(43, 38);
            this.webBrowser1.TabIndex = 24;
            this.webBrowser1.Visible = false;
            this.webBrowser1.Navigated += new System.Windows.Forms.WebBrowserNavigatedEventHandler(this.webBrowser1_Navigated);
            // 
            // pnlMain
            // 
            this.pnlMain.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
            this.pnlMain.Controls.Add(this.btnPurchase);
            this.pnlMain.Controls.Add(this.btnReset);
            this.pnlMain.Controls.Add(this.pbLock);
            this.pnlMain.Controls.Add(this.btnSubmit);
            this.pnlMain.Controls.Add(this.labVersion4);
            this.pnlMain.Controls.Add(this.labWeb);
            this.pnlMain.Controls.Add(this.labVersion3);
            this.pnlMain.Controls.Add(this.labVersion2);
            this.pnlMain.Controls.Add(this.pnlRegCode);
            this.pnlMain.Controls.Add(this.labCopyright);
            this.pnlMain.Controls.Add(this.labProgram);
            this.pnlMain.Controls.Add(this.labVersion);
            this.pnlMain.Controls.Add(this.pbLogo);
            this.pnlMain.Location = new System.Drawing.Point(0, 0);
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Size = new System.Drawing.Size(385, 216);
            this.pnlMain.TabIndex = 26;
            // 
            // pbLock
            // 
            this.pbLock.Image = ImageResources.Lock;
            this.pbLock.Location = new System.Drawing.Point(331, 12);
            this.pbLock.Name = "pbLock";
            this.pbLock.Size = new System.Drawing.Size(38, 38);
            this.pbLock.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbLock.TabIndex = 25;
            this.pbLock.TabStop = false;
            this.pbLock.Visible = false;
            this.pbLock.VisibleChanged += new System.EventHandler(this.pbLock_VisibleChanged);
            // 
            // pbLogo
            // 
            this.pbLogo.BackColor = System.Drawing.Color.White;
            this.pbLogo.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.pbLogo.Image = ImageResources.Splash;
            this.pbLogo.Location = new System.Drawing.Point(3, 3);
            this.pbLogo.Name = "pbLogo";
            this.pbLogo.Size = new System.Drawing.Size(376, 131);
            this.pbLogo.TabIndex = 0;
            this.pbLogo.TabStop = false;
            // 
            // frmAbout
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.AutoSize = true;
            this.ClientSize = new System.Drawing.Size(386, 217);
            this.ControlBox = false;
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.webBrowser1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.Fixed3D;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.Name = "frmAbout";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "About";
            this.Load += new System.EventHandler(this.frmAbout_Load);
            this.pnlRegCode.ResumeLayout(false);
            this.pnlRegCode.PerformLayout();
            this.pnlMain.ResumeLayout(false);
            this.pnlMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbLock)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbLogo)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion
    }
}
