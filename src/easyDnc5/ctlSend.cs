/*
 * Serves one program request: on load it finds the matching file in the send folder, then a
 * background thread sends the file line by line through the packet sender while echoing each line
 * into the text box. Every UI touch from that thread goes back through BeginInvoke. The
 * missing-file path and the finished path both end in one step that logs, detaches and disposes
 * the control.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.IO.Ports;
using System.Threading;
using System.Windows.Forms;

namespace easyDnc5
{
    /// <summary>
    /// Answers a machine's remote request: sends the requested program from the send folder,
    /// then takes itself off so the receive panel is back for the next request.
    /// </summary>
    public class ctlSend : UserControl
    {
        #region variables
        private SerialPort sSendPort = null;
        private PacketSender packetSender = null;
        private SerialSettingsPanel settings = null;
        private string sRequest = string.Empty;
        private Thread tSend = null;
        private Label lblTitle;
        private RichTextBox rtbSend;
        private IContainer components = null;
        #endregion
        #region constructor
        public ctlSend(SerialPort sPort, PacketSender packetSender, SerialSettingsPanel settings, string sRequest, string sFileName)
        {
            InitializeComponent();
            this.sSendPort = sPort;
            this.packetSender = packetSender;
            this.settings = settings;
            this.sRequest = sRequest;
        }
        #endregion
        #region functions
        private void ctlSend_Load(object sender, EventArgs e)
        {
            lblTitle.Text = "Sending " + sRequest;
            string sFile = FindProgram();
            if (sFile == string.Empty)
            {
                // Queued rather than called, so the control is removed and disposed after its Load
                // handler returns instead of from inside it.
                BeginInvoke(new Action<string>(Finish), "No program " + sRequest + " in " + settings.GetSendFolder());
                return;
            }
            tSend = new Thread(() => SendFile(sFile));
            tSend.IsBackground = true;
            tSend.Start();
        }

        /// <summary>
        /// The file in the send folder whose name without its extension is the request, ignoring
        /// case; empty when there is none.
        /// </summary>
        private string FindProgram()
        {
            try
            {
                foreach (string sFile in Directory.GetFiles(settings.GetSendFolder()))
                {
                    // A request of 1234 matches both 1234.nc and 1234.NC; the first match in the
                    // folder listing wins.
                    if (string.Equals(Path.GetFileNameWithoutExtension(sFile), sRequest, StringComparison.OrdinalIgnoreCase))
                    {
                        return sFile;
                    }
                }
            }
            catch
            { }
            // A missing or unreadable folder also ends here and is reported the same as no match.
            return string.Empty;
        }

        private void SendFile(string sFile)
        {
            string sResult = "Sent " + sFile;
            try
            {
                foreach (string line in File.ReadAllLines(sFile))
                {
                    packetSender.SendLine(line);
                    BeginInvoke(new Action<string>(rtbSend.AppendText), line + "\n");
                }
            }
            catch (Exception ex)
            {
                sResult = "Sending " + sFile + " failed: " + ex.Message;
            }
            try
            {
                // BeginInvoke throws once the control's handle is gone, for instance after the
                // window closed mid-send; the throw is swallowed so the worker ends quietly.
                BeginInvoke(new Action<string>(Finish), sResult);
            }
            catch
            { }
        }

        private void Finish(string sResult)
        {
            // Logs before leaving the parent, since ParentForm is null afterwards; a parent that
            // is not a HostForm makes the cast throw, and that throw is swallowed.
            try
            {
                ((HostForm)this.ParentForm).Log(sResult);
            }
            catch
            { }
            if (Parent != null)
            {
                Parent.Controls.Remove(this);
            }
            Dispose();
        }
        #endregion
        #region design
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Docking lays out the last-added control first, so the label added last takes the top and
        /// the box added first fills the rest.
        /// </summary>
        private void InitializeComponent()
        {
            components = new Container();
            lblTitle = new Label();
            rtbSend = new RichTextBox();
            SuspendLayout();
            // 
            // lblTitle
            // 
            lblTitle.Dock = DockStyle.Top;
            lblTitle.Font = new Font("Microsoft Sans Serif", 9.75f, FontStyle.Bold, GraphicsUnit.Point, 0);
            lblTitle.ForeColor = Color.Gray;
            lblTitle.Name = "lblTitle";
            lblTitle.Size = new Size(517, 25);
            lblTitle.TabIndex = 0;
            // 
            // rtbSend
            // 
            rtbSend.BorderStyle = BorderStyle.FixedSingle;
            rtbSend.Dock = DockStyle.Fill;
            rtbSend.Name = "rtbSend";
            rtbSend.ReadOnly = true;
            rtbSend.TabIndex = 1;
            rtbSend.WordWrap = false;
            // 
            // ctlSend
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            BackColor = Color.White;
            Controls.Add(rtbSend);
            Controls.Add(lblTitle);
            Name = "ctlSend";
            Size = new Size(517, 547);
            Load += new EventHandler(ctlSend_Load);
            ResumeLayout(false);
        }
        #endregion
    }
}
