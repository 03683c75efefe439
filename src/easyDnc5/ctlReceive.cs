/*
 * Receives serial-port data into an editor for one machine connection. processRxData is fed byte
 * chunks and cleans them. For settings.Version 5 it first assembles 132-byte checked frames and
 * answers each with a 0x06 or 0x15 byte, then appends the text to rtbEdit. A one-second idle timer
 * (tmrTimer) decides when a transfer has ended: local mode then fills txtPath with a program
 * number and enables saving, while remote mode either opens a ctlSend for a requested program or
 * saves the text under its program number and clears the editor. A second timer (tmrFrame) drives
 * frame resends and timeouts through the shared iFrame, boFrame and bFrame fields. The remaining
 * handlers manage layout, a draggable log panel, the editor font size and clipboard menu items.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.IO.Ports;
using System.Collections.Generic;
using System.Drawing;

namespace easyDnc5
{
    public class ctlReceive : UserControl
    {
        #region variables
        #region declaired
        private SerialSettingsPanel settings = null;
        /// <summary>
        /// chrLineBreak is turned into CR LF in incoming text and chrDropped is removed from it;
        /// Load swaps them to CR and LF when the receive line ending setting matches or IsVerbose
        /// is set.
        /// </summary>
        private char chrLineBreak = (char)10, chrDropped = (char)13;
        /// <summary>
        /// Set by a press in pnlLog's top strip and cleared on release; while it is true, MouseMove
        /// repositions the log panel.
        /// </summary>
        private bool boDragging = false;
        /// <summary>
        /// Horizontal distance from pnlLog's left edge to the cursor at press time, in this
        /// control's coordinates.
        /// </summary>
        private int iDragOffset = 0;
        private SerialPort sReceivePort = null;
        /// <summary>
        /// Remote mode hides save and clear and shows the wait panel. It also makes the idle timer
        /// look for a program request or auto-save, instead of only offering the save button.
        /// </summary>
        private bool boRemote = false;
        private PacketSender packetSender = null;
        /// <summary>
        /// Idle tick counter for tmrTimer; processRxData sets it to 0 right after enabling the
        /// timer, so the start value of 3 is overwritten.
        /// </summary>
        private int iCTimeOut = 3;
        /// <summary>
        /// Most recent ctlSend opened by ShowSendControl; each new request replaces the reference.
        /// </summary>
        private ctlSend sendControl = null;
        private Button     btnSave;
        private RichTextBox rtbEdit;
        private Panel      pnlSide;
        private Label      lblInfo;
        private TextBox    txtPath;
        private Timer      tmrTimer;
        private Label      lblwait;
        private PictureBox picCheck;
        private Panel      pnlWaitPanel;
        private Panel      pnlLog;
        private TextBox    txtLog;
        private Button     btnLogClose;
        private Label      lblShowLog;
        private Label      lblClearLog;
        private Label      lblStat;
        private ContextMenuStrip ctxContextMenu;
        private ToolStripMenuItem miCut;
        private ToolStripMenuItem miCopy;
        private ToolStripMenuItem miPaste;
        private ToolStripSeparator menuSep0;
        private ToolStripMenuItem miSelectAll;
        private ToolStripSeparator menuSep1;
        private ToolStripMenuItem miClear;
        private Button     btnClear;
        private PictureBox picMode;
        private Button     btnClose;
        private Label      lblTitle;
        private Panel      pnlHint;
        private PictureBox picHint;
        private Label      lblResize;
        private Button     btnHintClose;
        private Timer      tmrFrame;
        private Panel      pnlSize;
        private Button     btnSizeApply;
        private TrackBar   trkSize;
        private TextBox    txtSizePreview;
        private Button     btnOpenSizeSetting;
        /// <summary>
        /// Bytes of the Version 5 frame being assembled, starting at its 0x01 byte; cleared after
        /// each checksum test, on an 0x04 byte and on frame timeout.
        /// </summary>
        private List<byte> bFrame = new List<byte>();
        /// <summary>
        /// True once a 0x01 start byte has been seen; it switches tmrFrame_Tick from sending 0x15
        /// every second tick to the five-tick frame timeout.
        /// </summary>
        private bool boFrame = false;
        /// <summary>
        /// Ticks since the last received chunk, counted by tmrFrame_Tick and reset to 0 by
        /// processRxData and after each 0x15 resend.
        /// </summary>
        private int iFrame = 0;
        /// <summary>
        /// Container that owns the context menu and both timers, so Dispose releases them.
        /// </summary>
        private IContainer components = null;
        #endregion
        #endregion
        #region constructor(esas)
        /// <summary>
        /// The same port, packetSender and settings are passed on to any ctlSend created for a
        /// remote request. Nothing is read from settings here; Load does that.
        /// </summary>
        public ctlReceive(SerialPort sPort, PacketSender packetSender, SerialSettingsPanel settings, bool boRemote)
        {
            InitializeComponent();
            // Keeps the designer font's family and replaces only its size with the saved editor
            // size.
            rtbEdit.Font = new Font(rtbEdit.Font.Name, AppSettings.EditorFontSize);
            this.packetSender = packetSender;
            this.sReceivePort = sPort;
            this.settings = settings;
            this.boRemote = boRemote;
        }
        #endregion
        #region functions(yordamlar)
        #region EventHandler(olaylar)
        /// <summary>
        /// yükledemeye olay
        /// sonucta resimler yükleniyor
        /// panel konular değiştiriliyor
        /// text konu değiştiriliyor
        /// </summary>
        private void ctlReceive_Load(object sender, EventArgs e)
        {
            // With the legacy store setting the close button is hidden, so this control offers no
            // CloseMachine call.
            if (AppSettings.UseLegacyStore)
            {
                btnClose.Visible = false;
            }
            // Line breaks default to LF with CR dropped. A matching receive line ending or verbose
            // mode swaps them, so CR becomes the break and LF is dropped.
            if (settings.GetReceiveLineEnding() == StringTable.qs(-1832537803) || settings.IsVerbose)
            {
                chrLineBreak = (char)13;
                chrDropped = (char)10;
            }
            // lblInfo is built by appending to its designer text: machine name first, then either
            // Title and Progress when the port number is 0, or the port and line settings.
            lblInfo.Text += StringTable.qs(-1832536128) + settings.GetMachineName() + StringTable.qs(-1832537091);
            if (settings.GetPortNumber() == 0)
            {
                lblInfo.Text += StringTable.qs(-1832537102) + settings.Title + StringTable.qs(-1832536128);
                lblInfo.Text += StringTable.qs(-1832535012) + settings.Progress + StringTable.qs(-1832536128);
            }
            else
            {
                lblInfo.Text += StringTable.qs(-1832534993) + settings.GetPortNumber() + StringTable.qs(-1832536128);
                // The line format is shown as baud rate, first letter of the parity name, data
                // bits and stop bits, joined by the same separator.
                lblInfo.Text += settings.GetBaudRate() + StringTable.qs(-1832534977) +
                settings.GetParityName().Substring(0, 1) + StringTable.qs(-1832534977) + settings.GetDataBits() +
                StringTable.qs(-1832534977) + settings.GetStopBits() + StringTable.qs(-1832536128);
                // The key for settings.Version is shown only when it differs from a fixed string;
                // settings.Version must be a valid index into SettingKeys.
                if (AppSettings.SettingKeys[settings.Version] != StringTable.qs(-1832537983))
                {
                    lblInfo.Text += AppSettings.SettingKeys[settings.Version] + StringTable.qs(-1832536128);
                }
            }
            if (settings.IsVerbose)
            {
                lblInfo.Text += StringTable.qs(-1832534985);
            }
            // Remote layout: the editor widens by 53 pixels, save and clear are hidden, and the
            // wait panel with its log link becomes visible.
            if (boRemote)
            {
                lblTitle.Text = StringTable.qs(-1832534973);
                picMode.Image = ImageResources.pr();
                btnClear.Visible = false;
                btnSave.Visible = false;
                rtbEdit.Width += 53;
                pnlWaitPanel.Visible = true;
                lblStat.Visible = false;
            }
            else
            {
                // Local mode shows the hint panel 50 pixels lower than its designer position.
                pnlHint.Top += 50;
                pnlHint.Visible = true;
            }
            // In Version 5 the frame timer runs from load, so unless IsDebug is set a 0x15 byte
            // goes out every two seconds until a frame starts.
            if (settings.Version == 5)
            {
                tmrFrame.Enabled = true;
            }
        }

        /// <summary>
        /// save etme(buton)
        /// save dialog oylum açyor<-(dosyaya kaydet secenegi)
        /// açylan formdan secilen dosya adi txt text kutusuna isleniyor
        /// </summary>
        private void btnSave_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            // The dialog opens in the receive folder; RestoreDirectory puts the process's current
            // directory back afterwards.
            dialog.InitialDirectory = settings.GetReceiveFolder();
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                // Saved as plain text, so only the characters shown in the editor are written.
                rtbEdit.SaveFile(dialog.FileName, RichTextBoxStreamType.PlainText);
                txtPath.Text = dialog.FileName;
            }
        }
        /// <summary>
        /// resize diye isimlendirildi ama söyle bir kul yapılıyor
        /// baska bir lbl ile resize lbl gibi davranılıyor
        /// ordan gelen pozisyonlara göre panel resize ediliyor
        /// seçilen baska bir lble bas galda hareket eden bir görsellik ortaya cıyor
        /// bu da aslında panel bakiyesi seçilen lbl deki mantık
        /// </summary>
        public void resizeEnd_Event(object sender, EventArgs e)
        {
            // Below a width of 375 the side panel slides off to the left and the editor and path
            // box take over its 114 pixels; at 375 or more it slides back. The Left checks keep
            // each direction from running twice in a row.
            int iIterator = 0;
            if (this.Width < 375)
            {
                if (pnlSide.Left > -1)
                {
                    // Moves the panel one pixel per step for its full width: with the designer
                    // width of 111, Left goes from 2 to 2 - 111 = -109, and the return loop brings
                    // it back to 2.
                    for (iIterator = 0; iIterator < pnlSide.Width; iIterator++)
                    {
                        pnlSide.Left -= 1;
                    }
                    rtbEdit.Left = 1;
                    rtbEdit.Width += 114;
                    txtPath.Left = 1;
                    txtPath.Width += 114;
                    if (boRemote)
                    {
                        // In remote mode the editor is also 50 pixels shorter while the side panel
                        // is hidden, and regains them when the panel returns.
                        rtbEdit.Height -= 50;
                    }
                }
            }
            else
            if (pnlSide.Left < -1)
            {
                for (iIterator = 0; iIterator < pnlSide.Width; iIterator++)
                {
                    pnlSide.Left += 1;
                }
                rtbEdit.Width -= 114;
                rtbEdit.Left = 114;
                txtPath.Width -= 114;
                txtPath.Left = 114;
                if (boRemote)
                {
                    rtbEdit.Height += 50;
                }
            }
        }
        private void tmrTimer_Tick(object sender, EventArgs e)
        {
            /*
             * iCTimeOut ilk deger 3 =
             * device connected line suresi
            */
            string sProgramNumber = string.Empty;
            // Counts idle seconds (Interval is 1000 ms). processRxData resets it to 0, so the
            // transfer is treated as finished after IdleSeconds + 1 seconds without data. With
            // IdleSeconds = 2 that is 3 quiet ticks.
            iCTimeOut++;
            if (iCTimeOut >= settings.IdleSeconds + 1)
            {
                // Stops the timer so the end-of-transfer work runs once; the next received chunk
                // restarts it.
                tmrTimer.Enabled = false;
                if (!boRemote)
                {
                    txtPath.Text = GetProgramNumber();
                    btnSave.Enabled = true;
                }
                else
                {
                    // Inside the request, characters in pattern are kept as they are and those in
                    // the second set are upper-cased; anything else is skipped.
                    string pattern = StringTable.qs(-1832534952);
                    bool boInside = false;
                    // Remote mode: the program request is searched after the RequestMarker. If the
                    // marker is missing, the received text is saved to a file named after the
                    // extracted program number instead.
                    int iMarker = rtbEdit.Text.IndexOf(settings.RequestMarker);
                    int iPos = 0;
                    if (iMarker > -1)
                    {
                        bool boFound = false;
                        // Text right after the marker counts as inside, so a request without
                        // parentheses is still read; '(' reopens it, and ')' or a line end closes
                        // it.
                        boInside = true;
                        for (iPos = iMarker + settings.RequestMarker.Length; iPos < rtbEdit.Text.Length; iPos++)
                        {
                            char chr = rtbEdit.Text[iPos];
                            if (chr == '(')
                            {
                                boInside = true;
                            }
                            else
                            if (chr == ')')
                            {
                                boInside = false;
                            }
                            else
                            if (chr == '\r' || chr == '\n')
                            {
                                boInside = false;
                            }
                            else
                            if (boInside && pattern.IndexOf(chr) > -1)
                            {
                                sProgramNumber += chr;
                            }
                            else
                            if (boInside && StringTable.qs(-1832534906).IndexOf(chr) > -1)
                            {
                                sProgramNumber += char.ToUpper(chr);
                            }
                            // A request is accepted once reading leaves the inside state with at
                            // least two non-blank characters kept; for example, three kept
                            // characters followed by ')' end the scan and open ctlSend with those
                            // three.
                            if (!boInside && sProgramNumber.Trim().Length > 1)
                            {
                                ShowSendControl(sProgramNumber.Trim());
                                boFound = true;
                                break;
                            }
                        }
                        // Fallback scan: it starts one character past the marker and begins at the
                        // first 'P', which itself is not kept. Every later character is
                        // upper-cased and appended to whatever the first pass left, stopping at a
                        // CR or LF once more than one non-blank character is collected.
                        if (!boFound)
                        {
                            bool boLineEnd = false;
                            bool boStarted = false;
                            for (iPos = iMarker + settings.RequestMarker.Length + 1; iPos < rtbEdit.Text.Length; iPos++)
                            {
                                char chr = rtbEdit.Text[iPos];
                                if (!boStarted && chr == 'P')
                                {
                                    boStarted = true;
                                    boLineEnd = false;
                                }
                                else
                                {
                                    if (chr == '\r')
                                    {
                                        boLineEnd = true;
                                    }
                                    else
                                    if (chr == '\n')
                                    {
                                        boLineEnd = true;
                                    }
                                    if (boLineEnd && sProgramNumber.Trim().Length > 1)
                                    {
                                        ShowSendControl(sProgramNumber.Trim());
                                        break;
                                    }
                                    if (boStarted)
                                    {
                                        sProgramNumber += char.ToUpper(chr);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        // No marker: the text is saved under its program number, and the editor is
                        // cleared whether or not saving succeeded.
                        string sMessage = string.Empty;
                        sProgramNumber = GetProgramNumber();
                        // The path is the receive folder, a separator string, the number, and the
                        // Theme suffix when set; the final Replace rewrites one string throughout
                        // the path into the suffix separator.
                        string strFn = settings.GetReceiveFolder() + StringTable.qs(-1832534875) + sProgramNumber;
                        if (settings.Theme != string.Empty)
                        {
                            strFn = strFn + StringTable.qs(-1832534851) + settings.Theme;
                        }
                        strFn = strFn.Replace(StringTable.qs(-1832534859), StringTable.qs(-1832534851));
                        // An empty number means no file name can be built, so nothing is saved and
                        // only a message is reported.
                        if (sProgramNumber != string.Empty)
                        {
                            try
                            {
                                // Any save failure is caught and turned into a message naming the
                                // path instead of propagating.
                                rtbEdit.SaveFile(strFn, RichTextBoxStreamType.PlainText);
                                sMessage = StringTable.qs(-1832534836) + strFn;
                            }
                            catch
                            {
                                sMessage = StringTable.qs(-1832534821) + strFn;
                            }
                        }
                        else
                        {
                            sMessage = StringTable.qs(-1832534806);
                        }
                        rtbEdit.Clear();
                        // The message is logged through the parent form cast to HostForm; any
                        // failure there, including a parent of another type, is swallowed.
                        try
                        {
                            ((HostForm)this.ParentForm).Log(sMessage);
                        }
                        catch
                        { }
                    }
                    // Every remote outcome ends with an empty editor and the wait label back at
                    // the text the designer gives it.
                    rtbEdit.Clear();
                    lblwait.Text = StringTable.qs(-1832534762);
                    // tmrFrame is stopped when an 0x04 byte ends a Version 5 transfer, so it is
                    // restarted here to wait for the next one.
                    if (settings.Version == 5 && boRemote)
                    {
                        tmrFrame.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// dk ye rtb harici parse edilmemis data setleniyor.
        /// </summary>
        private void LogEditorText()
        {
            ((HostForm)this.ParentForm).Log(rtbEdit);
        }
        /// <summary>
        /// Opens a ctlSend for the requested program at the top-left, sized to this control's
        /// client area and anchored on all sides so it follows resizing.
        /// </summary>
        private void ShowSendControl(string sRequest)
        {
            sendControl = new ctlSend(sReceivePort, packetSender, settings, sRequest, null);
            // The new control is added to the parent form, not to this control, and brought in
            // front of it.
            this.ParentForm.Controls.Add(sendControl);
            sendControl.Left = 0;
            sendControl.Top = 0;
            sendControl.Size = this.ClientSize;
            sendControl.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            sendControl.BringToFront();//His page comes to the front
        }
        /// <summary>
        /// dk ye rtb harici seriz olarak setleniyor.
        /// </summary>
        private string GetProgramNumber()
        {
            // Lookup order: a tag in the first five lines, then the text after Owner when Owner is
            // set, then SearchProgramNumber.
            string sAllowed = StringTable.qs(-1832534752);
            string     line = string.Empty;
            int iLine = 0;
            int iTag = 0;
            int iEnd = 0;
            string sNumber = string.Empty;
            for (iLine = 0; iLine < 5; iLine++)
            {
                // Stops early when the text has fewer than five lines.
                if (iLine == rtbEdit.Lines.Length)
                {
                    break;
                }
                iTag = rtbEdit.Lines[iLine].IndexOf(StringTable.qs(-1832534701));
                if (iTag > -1)
                {
                    line = rtbEdit.Lines[iLine];
                    // The number starts 7 characters after the start of the tag and runs to the
                    // next ')' or to the line end. With the tag at index 0 and ')' at index 10,
                    // that gives Substring(7, 3), even if those characters are empty or blank.
                    iTag += 7;
                    iEnd = line.IndexOf(')', iTag);
                    if (iEnd < 0)
                    {
                        iEnd = line.Length;
                    }
                    return line.Substring(iTag, iEnd - iTag);
                }
            }
            // A blank Owner skips straight to the general search.
            if (settings.Owner.Trim() == string.Empty)
            {
                sNumber = SearchProgramNumber();
            }
            else
            {
                // When Owner is set, the number is the run of allowed characters right after the
                // first occurrence of Owner. The Owner text is put in front of it only for this
                // Label setting.
                iTag = rtbEdit.Text.IndexOf(settings.Owner);
                if (iTag < 0)
                {
                    sNumber = SearchProgramNumber();
                }
                else
                {
                    // Collects allowed characters after Owner. Disallowed characters are skipped
                    // while nothing non-blank is collected; after that, the first one ends the
                    // run.
                    iTag += settings.Owner.Length;
                    while (iTag < rtbEdit.Text.Length)
                    {
                        if (sAllowed.IndexOf(rtbEdit.Text[iTag]) > -1)
                        {
                            line = line + rtbEdit.Text[iTag];
                        }
                        else
                        {
                            if (line.Trim().Length > 0)
                            {
                                if (settings.Label == StringTable.qs(-1832538085))
                                {
                                    return settings.Owner + line;
                                }
                                return line;
                            }
                        }
                        iTag++;
                    }
                    // Reaching the end of the text with the run still open also falls back to the
                    // general search.
                    sNumber = SearchProgramNumber();
                }
            }
            return sNumber;
        }
        private string SearchProgramNumber()
        {
            // Scans the whole text, ignoring characters between '(' and the next ')'. It returns
            // the first run of allowed characters that ends at a non-allowed character and holds
            // at least two non-blank characters. A shorter run is not discarded, so later allowed
            // characters extend it.
            string sNumber = string.Empty;
            bool boInParentheses = false;
            string sAllowed = StringTable.qs(-1832534682);
            int iPos = 0;
            // A Prefix equal to the fixed string widens the allowed set with a second set of
            // characters.
            if (settings.Prefix == StringTable.qs(-1832538085))
            {
                sAllowed += StringTable.qs(-1832534667);
            }
            for (iPos = 0; iPos < rtbEdit.Text.Length; iPos++)
            {
                if (rtbEdit.Text[iPos] == '(')
                {
                    // Parentheses do not nest: the first ')' ends the skipped part even after two
                    // '('.
                    boInParentheses = true;
                }
                else
                if (rtbEdit.Text[iPos] == ')')
                {
                    boInParentheses = false;
                }
                else
                if (!boInParentheses && sAllowed.IndexOf(rtbEdit.Text[iPos]) > -1)
                {
                    sNumber = sNumber + rtbEdit.Text[iPos];
                }
                else
                if (sNumber.Trim().Length > 1)
                {
                    return sNumber;
                }
            }
            // A run still open when the text ends is not returned, so the result is then empty.
            return string.Empty;
        }
        /// <summary>
        /// tasimak paneli hareket ettirmek için gerekli setleme ve diğer
        /// </summary>
        private void pnlLog_MouseDown(object sender, MouseEventArgs e)
        {
            // The press position is tested relative to the panel, but the offset below uses this
            // control's coordinates, which MouseMove also uses.
            Point mousePosition = pnlLog.PointToClient(Control.MousePosition);
            // Dragging starts only from the panel's top 25 pixels, which act as its title strip.
            // iDragOffset keeps the grab offset so the panel does not jump under the cursor.
            if (mousePosition.Y > 25)
            {
                return;
            }
            iDragOffset = PointToClient(Control.MousePosition).X - pnlLog.Left;
            boDragging = true;
        }

        /// <summary>
        /// losma olayı
        /// asagidaki boDragging true gelen kodun hareketi bitirir
        /// </summary>
        private void pnlLog_MouseUp(object sender, MouseEventArgs e)
        {
            boDragging = false;
        }

        /// <summary>
        /// boDragging hareket(sadece)
        /// mouse gönderilen tasima panelini ilgilendiriyor
        /// </summary>
        private void pnlLog_MouseMove(object sender, MouseEventArgs e)
        {
            if (boDragging)
            {
                // The panel's top edge follows the cursor, while horizontally the saved grab
                // offset is kept.
                pnlLog.Top = PointToClient(Control.MousePosition).Y;
                pnlLog.Left = PointToClient(Control.MousePosition).X - iDragOffset;
            }
        }
        /// <summary>
        /// pencere kapatma olayı
        /// </summary>
        private void btnLogClose_Click(object sender, EventArgs e)
        {
            pnlLog.Visible = false;
        }

        /// <summary>
        /// pencere açma olayı
        /// </summary>
        private void lblShowLog_Click(object sender, EventArgs e)
        {
            // Log text is copied from HostForm each time the panel opens and does not update while
            // it is open; the panel reopens at 50,50 wherever it was dragged before.
            txtLog.Text = ((HostForm)this.ParentForm).GetLog();
            pnlLog.Top = 50;
            pnlLog.Left = 50;
            pnlLog.Visible = true;
            pnlLog.BringToFront();
        }

        /// <summary>
        /// flag temizlemek için gerekli olay
        /// </summary>
        private void lblClearLog_Click(object sender, EventArgs e)
        {
            // The host log is cleared if the parent is a HostForm; the text box is cleared in any
            // case.
            try
            {
                ((HostForm)this.ParentForm).ClearLog();
            }
            catch
            { }
            txtLog.Clear();
        }
        private void lblStat_Click(object sender, EventArgs e)
        {
            // A click on the status label sends the whole editor to the host log.
            LogEditorText();
        }
        #endregion

        #region process data
        /// <summary>
        /// portdan(serial port sPort) gelen datalari duzenleyen yönlendiren ve temizleyen function
        /// standart disi byte la cozulmesi yapan yazim duzeni (ack dedirten->nak)
        /// istenmeyen chars temizleniyor
        /// </summary>
        /// <param name="bytes"></param>
        public void processRxData(byte[] bytes)
        {
            string strTxt = string.Empty;
            // Empty chunks are ignored and leave the idle counter running.
            if (bytes.Length < 1)
            {
                return;
            }
            if (settings.Version == 5)
            {
                // Any data in Version 5 resets the frame timer's count, so resends and timeouts
                // measure only silence.
                iFrame = 0;
                // An 0x04 byte at the start of a chunk, with no frame in progress, ends the
                // transfer. State is reset, tmrFrame stops and one 0x06 is sent back as a
                // one-character string. Nothing from this chunk reaches the editor.
                if (bFrame.Count == 0 && bytes[0] == 0x04)
                {
                    bFrame.Clear();
                    boFrame = false;
                    iFrame = 0;
                    tmrFrame.Enabled = false;
                    sReceivePort.Write(((char)0x06).ToString());
                    return;
                }
                // A new frame begins at the first 0x01 in the chunk. Earlier bytes are dropped and
                // every byte after it is kept, even further 0x01s, so a chunk with no 0x01 adds
                // nothing.
                if (bFrame.Count == 0)
                {
                    bool frameFind = false;
                    foreach (byte bt in bytes)
                    {
                        if (bt == 0x01)
                        {
                            boFrame = true;
                            frameFind = true;
                        }
                        if (frameFind)
                        {
                            bFrame.Add(bt);
                        }
                    }
                }
                else
                {
                    bFrame.AddRange(bytes);
                }
                // Waits until at least 132 bytes are buffered; for example, chunks of 100 and 32
                // bytes reach 132, and the frame is checked then.
                if (bFrame.Count < 132)
                {
                    return;
                }
                // For a 132-byte frame the checksum covers indices 3 to 130 and is compared with
                // the last byte at index 131; bytes 0 to 2 are not checked.
                if (AppSettings.ComputeChecksum(bFrame.GetRange(3, bFrame.Count - 4).ToArray()) == bFrame[bFrame.Count - 1])
                {
                    // A match sends 0x06 and decodes the 128 payload bytes with code page 437.
                    sReceivePort.Write(new Byte [] { 6 }, 0, 1);
                    strTxt = System.Text.Encoding.GetEncoding(437).GetString(bFrame.GetRange(3, 128).ToArray());
                    bFrame.Clear();
                }
                else
                {
                    // A mismatch sends 0x15, drops the whole buffer and appends nothing.
                    sReceivePort.Write(new Byte [] { 0x15 }, 0, 1);
                    bFrame.Clear();
                    return;
                }
            }
            else
            {
                // Other versions decode each chunk directly with code page 437, one character per
                // byte.
                strTxt = System.Text.Encoding.GetEncoding(437).GetString(bytes);
            }
            if (rtbEdit.Focused)
            {
                txtPath.Focus();
            }
            // Only the first chunk of a transfer starts the idle timer and hides the hint; the
            // line-break replacement done here is repeated below for every chunk.
            if (!tmrTimer.Enabled)
            {
                pnlHint.Visible = false;
                strTxt = strTxt.Replace(chrLineBreak.ToString(), "\r\n");

                tmrTimer.Enabled = true;
                lblwait.Text = StringTable.qs(-1832534638);
            }
            iCTimeOut = 0;
            // Unwanted characters (chrDropped and bytes 0x11 to 0x14) are first mapped to NUL,
            // then every NUL, including any already in the data, is removed at once. With LF as
            // the break, a first chunk 'A CR LF B' becomes 'A CR CR LF B', then 'A LF B', and
            // finally 'A CR LF B'.
            strTxt = strTxt.Replace(chrDropped, '\0');
            strTxt = strTxt.Replace('\x11', '\0');
            strTxt = strTxt.Replace('\x12', '\0');
            strTxt = strTxt.Replace('\x13', '\0');
            strTxt = strTxt.Replace('\x14', '\0');
            strTxt = strTxt.Replace('\0'.ToString(), string.Empty);
            // Break conversion after stripping: with CR as the break, 'A CR LF B' loses its LF,
            // giving 'A CR B', and then becomes 'A CR LF B'.
            strTxt = strTxt.Replace(chrLineBreak.ToString(), "\r\n");
            rtbEdit.AppendText(strTxt);
        }

        private void miCut_Click(object sender, EventArgs e)
        {
            try
            {
                // Cut copies the selection as plain text and only then deletes it. SetText throws
                // on an empty selection or a clipboard failure, so the editor stays unchanged and
                // the error is swallowed.
                Clipboard.SetText(rtbEdit.SelectedText, TextDataFormat.Text);
                rtbEdit.SelectedText = string.Empty;
            }
            catch { }
        }
        private void miPaste_Click(object sender, EventArgs e)
        {
            try
            {
                // Paste replaces the selection with the clipboard's plain text.
                rtbEdit.SelectedText = Clipboard.GetText(TextDataFormat.Text);
            }
            catch { }
        }
        private void miCopy_Click(object sender, EventArgs e)
        {
            try
            {
                // An empty selection makes SetText throw, which is swallowed here.
                Clipboard.SetText(rtbEdit.SelectedText, TextDataFormat.Text);
            }
            catch
            { 
            }
        }
        private void miClear_Click(object sender, EventArgs e)
        {
            try
            {
                // Deletes only the selection, while btnClear empties the whole editor.
                rtbEdit.SelectedText = string.Empty;
            }
            catch { }
        }
        private void miSelectAll_Click(object sender, EventArgs e)
        {
            try
            {
                rtbEdit.SelectAll();
            }
            catch { }
        }
        private void btnClear_Click(object sender, EventArgs e)
        {
            rtbEdit.Clear();
        }
        private void btnClose_Click(object sender, EventArgs e)
        {
            // Asks the application's parent form to close the machine for this port name.
            AppSettings.ParentForm.CloseMachine(settings.GetPortName());
        }
        private void btnHintClose_Click(object sender, EventArgs e)
        {
            pnlHint.Visible = false;
        }

        /// <summary>
        /// tekrar gonderimeden dolayi nak gonderilmesini ayarlıyor
        /// maximum tekrar sınırlaması
        /// gerekli nak byte gönderiliyor
        /// </summary>
        private void tmrFrame_Tick(object sender, EventArgs e)
        {
            // In debug mode this timer neither resends nor times out.
            if (settings.IsDebug)
            {
                return;
            }
            // Counts ticks since the last chunk, since processRxData resets iFrame to 0.
            iFrame++;
            if (boFrame)
            {
                // A started frame with no data for five ticks is abandoned: the buffer is cleared,
                // boFrame is reset and the timer stops, so no more 0x15 bytes go out until
                // tmrTimer_Tick restarts it in remote mode.
                if (iFrame >= 5)
                {
                    boFrame = false;
                    tmrFrame.Enabled = false;
                    bFrame.Clear();
                }
            }
            else
            if (iFrame >= 2)
            {
                // With no frame started, one 0x15 is sent every second tick and the count starts
                // again.
                iFrame = 0;
                sReceivePort.Write(new Byte [] { 0x15 }, 0, 1);
            }
        }

        /// <summary>
        /// txt için boyut ayarlayıcı.
        /// panel(pnlSize) boyutlama veya ayarlaması için gereklidir.
        /// true iken pnlSize gizlenir
        /// </summary>
        private void btnOpenSizeSetting_Click(object sender, EventArgs e)
        {
            // The button toggles the size panel.
            if (pnlSize.Visible)
            {
                pnlSize.Visible = false;
            }
            else
            {
                try
                {
                    // The slider shows the editor size truncated to a whole number. A size outside
                    // 8 to 28 makes the assignment throw, and the slider falls back to Minimum + 2
                    // = 10, for example with a 30-point font.
                    trkSize.Value = (int)rtbEdit.Font.Size;
                }
                catch
                {
                    trkSize.Value = trkSize.Minimum + 2;
                }
                pnlSize.Visible = true;
            }
        }
        private void btnSizeApply_Click(object sender, EventArgs e)
        {
            // The preview box's font becomes the editor font and its size is stored as the saved
            // editor font size that the constructor uses.
            rtbEdit.Font = txtSizePreview.Font;
            AppSettings.EditorFontSize = (int)rtbEdit.Font.Size;
            // Saves the layout settings right away, so controls constructed later start with the
            // new size.
            AppSettings.SaveLayoutSettings();
            pnlSize.Visible = false;
        }
        private void trkSize_ValueChanged(object sender, EventArgs e)
        {
            // Builds the preview font from the editor's font family and the slider size; the
            // editor itself changes only on Apply.
            txtSizePreview.Font = new Font(rtbEdit.Font.Name, trkSize.Value);
        }
        #endregion
        #region design
        ///Normal Dispose Override.
        protected override void Dispose(bool disposing)
        {
            // Releases the container-owned menu and timers before the base class disposes the
            // child controls.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        ///codes burada üretiliyor.
        private void InitializeComponent()
        {
            components = new Container();
            rtbEdit = new RichTextBox();
            ctxContextMenu = new ContextMenuStrip(components);
            miCut = new ToolStripMenuItem();
            miCopy = new ToolStripMenuItem();
            miPaste = new ToolStripMenuItem();
            menuSep0 = new ToolStripSeparator();
            miSelectAll = new ToolStripMenuItem();
            menuSep1 = new ToolStripSeparator();
            miClear = new ToolStripMenuItem();
            txtPath = new TextBox();
            lblShowLog = new Label();
            pnlWaitPanel = new Panel();
            picCheck = new PictureBox();
            lblwait = new Label();
            tmrTimer = new Timer(components);
            pnlLog = new Panel();
            lblClearLog = new Label();
            txtLog = new TextBox();
            btnLogClose = new Button();
            pnlSide = new Panel();
            picMode = new PictureBox();
            lblInfo = new Label();
            lblTitle = new Label();
            btnClose = new Button();
            btnClear = new Button();
            lblStat = new Label();
            btnSave = new Button();
            pnlHint = new Panel();
            picHint = new PictureBox();
            lblResize = new Label();
            btnHintClose = new Button();
            tmrFrame = new Timer(components);
            pnlSize = new Panel();
            btnSizeApply = new Button();
            trkSize = new TrackBar();
            txtSizePreview = new TextBox();
            btnOpenSizeSetting = new Button();
            ctxContextMenu.SuspendLayout();
            pnlWaitPanel.SuspendLayout();
            ((ISupportInitialize)(picCheck)).BeginInit();
            pnlLog.SuspendLayout();
            pnlSide.SuspendLayout();
            ((ISupportInitialize)(picMode)).BeginInit();
            pnlHint.SuspendLayout();
            ((ISupportInitialize)(picHint)).BeginInit();
            pnlSize.SuspendLayout();
            ((ISupportInitialize)(trkSize)).BeginInit();
            SuspendLayout();
            // 
            // rtbEdit
            // 
            rtbEdit.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left)
                        | AnchorStyles.Right));
            rtbEdit.BackColor = Color.White;
            rtbEdit.BorderStyle = BorderStyle.FixedSingle;
            rtbEdit.ContextMenuStrip = ctxContextMenu;
            rtbEdit.Font = new Font(StringTable.qs(-1832536967), 9f, FontStyle.Regular, GraphicsUnit.Point, ((0)));
            rtbEdit.ForeColor = Color.Black;
            rtbEdit.HideSelection = false;
            rtbEdit.Location = new Point(114, 24);
            rtbEdit.Name = StringTable.qs(-1832536424);
            rtbEdit.Size = new Size(817, 465);
            rtbEdit.TabIndex = 30;
            rtbEdit.Text = string.Empty;
            rtbEdit.WordWrap = false;
            // 
            // ctxContextMenu
            // 
            {
                ToolStripItemCollection col = ctxContextMenu.Items;
                ToolStripItem[] set = new ToolStripItem[] {
                        miCut,
                        miCopy,
                        miPaste,
                        menuSep0,
                        miSelectAll,
                        menuSep1,
                        miClear};
                col.AddRange(set);
            }
            ctxContextMenu.Name = StringTable.qs(-1832534596);
            ctxContextMenu.Size = new Size(123, 126);
            // 
            // miCut
            // 
            miCut.Name = StringTable.qs(-1832534582);
            miCut.Size = new Size(122, 22);
            miCut.Text = StringTable.qs(-1832534567);
            miCut.Click += new EventHandler(miCut_Click);
            // 
            // miCopy
            // 
            miCopy.Name = StringTable.qs(-1832534545);
            miCopy.Size = new Size(122, 22);
            miCopy.Text = StringTable.qs(-1832534531);
            miCopy.Click += new EventHandler(miCopy_Click);
            // 
            // miPaste
            // 
            miPaste.Name = StringTable.qs(-1832534542);
            miPaste.Size = new Size(122, 22);
            miPaste.Text = StringTable.qs(-1832534497);
            miPaste.Click += new EventHandler(miPaste_Click);
            // 
            // menuSep0
            // 
            menuSep0.Name = StringTable.qs(-1832534509);
            menuSep0.Size = new Size(119, 6);
            // 
            // miSelectAll
            // 
            miSelectAll.Name = StringTable.qs(-1832534471);
            miSelectAll.Size = new Size(122, 22);
            miSelectAll.Text = StringTable.qs(-1832534462);
            miSelectAll.Click += new EventHandler(miSelectAll_Click);
            // 
            // menuSep1
            // 
            menuSep1.Name = StringTable.qs(-1832534447);
            menuSep1.Size = new Size(119, 6);
            // 
            // miClear
            // 
            miClear.Name = StringTable.qs(-1832534409);
            miClear.Size = new Size(122, 22);
            miClear.Text = StringTable.qs(-1832534397);
            miClear.Click += new EventHandler(miClear_Click);
            // 
            // txtPath
            // 
            txtPath.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            txtPath.BackColor = Color.White;
            txtPath.BorderStyle = BorderStyle.FixedSingle;
            txtPath.ForeColor = Color.Black;
            txtPath.Location = new Point(115, 3);
            txtPath.Name = StringTable.qs(-1832536438);
            txtPath.ReadOnly = true;
            txtPath.Size = new Size(797, 20);
            txtPath.TabIndex = 34;
            // 
            // lblShowLog
            // 
            lblShowLog.AutoSize = true;
            lblShowLog.Cursor = Cursors.Hand;
            lblShowLog.Font = new Font(StringTable.qs(-1832536967), 9f, FontStyle.Underline, GraphicsUnit.Point, ((0)));
            lblShowLog.ForeColor = Color.Blue;
            lblShowLog.Location = new Point(28, 0);
            lblShowLog.Name = StringTable.qs(-1832534378);
            lblShowLog.Size = new Size(65, 15);
            lblShowLog.TabIndex = 32;
            lblShowLog.Text = StringTable.qs(-1832534363);
            lblShowLog.Click += new EventHandler(lblShowLog_Click);
            // 
            // pnlWaitPanel
            // 
            pnlWaitPanel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            pnlWaitPanel.BackColor = Color.White;
            pnlWaitPanel.Controls.Add(lblShowLog);
            pnlWaitPanel.Controls.Add(picCheck);
            pnlWaitPanel.Controls.Add(lblwait);
            pnlWaitPanel.Location = new Point(1, 441);
            pnlWaitPanel.Name = StringTable.qs(-1832534346);
            pnlWaitPanel.Size = new Size(113, 51);
            pnlWaitPanel.TabIndex = 31;
            pnlWaitPanel.Visible = false;
            // 
            // picCheck
            // 
            picCheck.Image = ImageResources.agz();
            picCheck.Location = new Point(10, 18);
            picCheck.Name = StringTable.qs(-1832537259);
            picCheck.Size = new Size(42, 29);
            picCheck.SizeMode = PictureBoxSizeMode.StretchImage;
            picCheck.TabIndex = 29;
            picCheck.TabStop = false;
            // 
            // lblwait
            // 
            lblwait.BackColor = Color.White;
            lblwait.Location = new Point(53, 19);
            lblwait.Name = StringTable.qs(-1832534334);
            lblwait.Size = new Size(55, 29);
            lblwait.TabIndex = 30;
            lblwait.Text = StringTable.qs(-1832534762);
            lblwait.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // tmrTimer
            // 
            tmrTimer.Interval = 1000;
            tmrTimer.Tick += new EventHandler(tmrTimer_Tick);
            // 
            // pnlLog
            // 
            pnlLog.BackColor = Color.SteelBlue;
            pnlLog.Controls.Add(lblClearLog);
            pnlLog.Controls.Add(txtLog);
            pnlLog.Controls.Add(btnLogClose);
            pnlLog.Location = new Point(120, 38);
            pnlLog.Name = StringTable.qs(-1832534293);
            pnlLog.Size = new Size(435, 268);
            pnlLog.TabIndex = 41;
            pnlLog.Visible = false;
            pnlLog.MouseDown += new MouseEventHandler(pnlLog_MouseDown);
            pnlLog.MouseMove += new MouseEventHandler(pnlLog_MouseMove);
            pnlLog.MouseUp += new MouseEventHandler(pnlLog_MouseUp);
            // 
            // lblClearLog
            // 
            lblClearLog.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            lblClearLog.AutoSize = true;
            lblClearLog.BackColor = Color.White;
            lblClearLog.Cursor = Cursors.Hand;
            lblClearLog.Font = new Font(StringTable.qs(-1832536967), 9f, FontStyle.Underline, GraphicsUnit.Point, ((0)));
            lblClearLog.ForeColor = Color.Blue;
            lblClearLog.Location = new Point(355, 241);
            lblClearLog.Name = StringTable.qs(-1832534278);
            lblClearLog.Size = new Size(60, 15);
            lblClearLog.TabIndex = 2;
            lblClearLog.Text = StringTable.qs(-1832534264);
            lblClearLog.Click += new EventHandler(lblClearLog_Click);
            // 
            // txtLog
            // 
            txtLog.Location = new Point(3, 23);
            txtLog.Multiline = true;
            txtLog.Name = StringTable.qs(-1832534248);
            txtLog.Size = new Size(429, 242);
            txtLog.TabIndex = 0;
            txtLog.WordWrap = false;
            // 
            // btnLogClose
            // 
            btnLogClose.BackColor = Color.SteelBlue;
            btnLogClose.FlatStyle = FlatStyle.Flat;
            btnLogClose.ForeColor = Color.White;
            btnLogClose.Location = new Point(400, -3);
            btnLogClose.Name = StringTable.qs(-1832534233);
            btnLogClose.Size = new Size(32, 20);
            btnLogClose.TabIndex = 1;
            btnLogClose.Text = StringTable.qs(-1832534219);
            btnLogClose.TextAlign = ContentAlignment.BottomCenter;
            btnLogClose.UseVisualStyleBackColor = false;
            btnLogClose.Click += new EventHandler(btnLogClose_Click);
            // 
            // pnlSide
            // 
            pnlSide.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left)));
            pnlSide.BackColor = Color.White;
            pnlSide.BackgroundImageLayout = ImageLayout.None;
            pnlSide.Controls.Add(picMode);
            pnlSide.Controls.Add(lblInfo);
            pnlSide.Controls.Add(lblTitle);
            pnlSide.Location = new Point(2, 2);
            pnlSide.Name = StringTable.qs(-1832537291);
            pnlSide.Size = new Size(111, 490);
            pnlSide.TabIndex = 33;
            // 
            // picMode
            // 
            picMode.Image = ImageResources.pq();
            picMode.Location = new Point(9, 22);
            picMode.Name = StringTable.qs(-1832534195);
            picMode.Size = new Size(86, 42);
            picMode.SizeMode = PictureBoxSizeMode.AutoSize;
            picMode.TabIndex = 30;
            picMode.TabStop = false;
            // 
            // lblInfo
            // 
            lblInfo.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left)));
            lblInfo.BackColor = Color.Transparent;
            lblInfo.ImageAlign = ContentAlignment.TopLeft;
            lblInfo.Location = new Point(5, 71);
            lblInfo.Margin = new Padding(0);
            lblInfo.Name = StringTable.qs(-1832537168);
            lblInfo.Size = new Size(101, 355);
            lblInfo.TabIndex = 28;
            lblInfo.Text = StringTable.qs(-1832534178);
            // 
            // lblTitle
            // 
            lblTitle.Font = new Font(StringTable.qs(-1832536967), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((0)));
            lblTitle.ForeColor = Color.Gray;
            lblTitle.Location = new Point(2, 1);
            lblTitle.Name = StringTable.qs(-1832534189);
            lblTitle.Size = new Size(109, 23);
            lblTitle.TabIndex = 45;
            lblTitle.Text = StringTable.qs(-1832534171);
            lblTitle.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnClose
            // 
            btnClose.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnClose.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            btnClose.Font = new Font(StringTable.qs(-1832536967), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((0)));
            btnClose.ForeColor = Color.White;
            btnClose.Location = new Point(935, 2);
            btnClose.Name = StringTable.qs(-1832534153);
            btnClose.Size = new Size(44, 23);
            btnClose.TabIndex = 51;
            btnClose.Text = StringTable.qs(-1832534219);
            btnClose.UseVisualStyleBackColor = false;
            btnClose.Click += new EventHandler(btnClose_Click);
            // 
            // btnClear
            // 
            btnClear.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnClear.BackColor = Color.White;
            btnClear.Image = ImageResources.pc();
            btnClear.Location = new Point(935, 24);
            btnClear.Name = StringTable.qs(-1832534136);
            btnClear.Size = new Size(45, 45);
            btnClear.TabIndex = 44;
            btnClear.UseVisualStyleBackColor = false;
            btnClear.Click += new EventHandler(btnClear_Click);
            // 
            // lblStat
            // 
            lblStat.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            lblStat.BackColor = Color.White;
            lblStat.BorderStyle = BorderStyle.FixedSingle;
            lblStat.Font = new Font(StringTable.qs(-1832536967), 12f, FontStyle.Bold, GraphicsUnit.Point, ((0)));
            lblStat.ForeColor = Color.Green;
            lblStat.Image = ImageResources.oi();
            lblStat.Location = new Point(911, 3);
            lblStat.Margin = new Padding(0);
            lblStat.Name = StringTable.qs(-1832534118);
            lblStat.Size = new Size(20, 20);
            lblStat.TabIndex = 43;
            lblStat.TextAlign = ContentAlignment.MiddleCenter;
            lblStat.Click += new EventHandler(lblStat_Click);
            // 
            // btnSave
            // 
            btnSave.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnSave.BackColor = Color.White;
            btnSave.Image = ImageResources.pl();
            btnSave.Location = new Point(935, 124);
            btnSave.Name = StringTable.qs(-1832534103);
            btnSave.Size = new Size(45, 45);
            btnSave.TabIndex = 32;
            btnSave.UseVisualStyleBackColor = false;
            btnSave.Click += new EventHandler(btnSave_Click);
            // 
            // pnlHint
            // 
            pnlHint.BackColor = Color.White;
            pnlHint.BorderStyle = BorderStyle.FixedSingle;
            pnlHint.Controls.Add(picHint);
            pnlHint.Controls.Add(lblResize);
            pnlHint.Controls.Add(btnHintClose);
            pnlHint.Location = new Point(123, 14);
            pnlHint.Name = StringTable.qs(-1832534089);
            pnlHint.Size = new Size(303, 114);
            pnlHint.TabIndex = 52;
            pnlHint.Visible = false;
            // 
            // picHint
            // 
            picHint.Image = ImageResources.ou();
            picHint.Location = new Point(12, 33);
            picHint.Name = StringTable.qs(-1832537273);
            picHint.Size = new Size(56, 52);
            picHint.TabIndex = 3;
            picHint.TabStop = false;
            // 
            // lblResize
            // 
            lblResize.Font = new Font(StringTable.qs(-1832536967), 9f, FontStyle.Regular, GraphicsUnit.Point, ((0)));
            lblResize.Location = new Point(86, 33);
            lblResize.Name = StringTable.qs(-1832536637);
            lblResize.Size = new Size(212, 73);
            lblResize.TabIndex = 1;
            lblResize.Text = StringTable.qs(-1832534073);
            // 
            // btnHintClose
            // 
            btnHintClose.FlatStyle = FlatStyle.Flat;
            btnHintClose.Location = new Point(266, -1);
            btnHintClose.Name = StringTable.qs(-1832536045);
            btnHintClose.Size = new Size(32, 19);
            btnHintClose.TabIndex = 0;
            btnHintClose.Text = StringTable.qs(-1832534219);
            btnHintClose.UseVisualStyleBackColor = true;
            btnHintClose.Click += new EventHandler(btnHintClose_Click);
            // 
            // tmrFrame
            // 
            tmrFrame.Interval = 1000;
            tmrFrame.Tick += new EventHandler(tmrFrame_Tick);
            // 
            // pnlSize
            // 
            pnlSize.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            pnlSize.BorderStyle = BorderStyle.FixedSingle;
            pnlSize.Controls.Add(btnSizeApply);
            pnlSize.Controls.Add(trkSize);
            pnlSize.Controls.Add(txtSizePreview);
            pnlSize.Location = new Point(683, 124);
            pnlSize.Name = StringTable.qs(-1832536402);
            pnlSize.Size = new Size(245, 126);
            pnlSize.TabIndex = 62;
            pnlSize.Visible = false;
            // 
            // btnSizeApply
            // 
            btnSizeApply.Location = new Point(195, 72);
            btnSizeApply.Name = StringTable.qs(-1832536388);
            btnSizeApply.Size = new Size(45, 45);
            btnSizeApply.TabIndex = 2;
            btnSizeApply.Text = StringTable.qs(-1832536871);
            btnSizeApply.UseVisualStyleBackColor = true;
            btnSizeApply.Click += new EventHandler(btnSizeApply_Click);
            // 
            // trkSize
            // 
            trkSize.AutoSize = false;
            trkSize.LargeChange = 2;
            trkSize.Location = new Point(-4, 72);
            trkSize.Maximum = 28;
            trkSize.Minimum = 8;
            trkSize.Name = StringTable.qs(-1832536380);
            trkSize.Size = new Size(182, 49);
            trkSize.SmallChange = 2;
            trkSize.TabIndex = 1;
            trkSize.TickFrequency = 2;
            trkSize.Value = 8;
            trkSize.ValueChanged += new EventHandler(trkSize_ValueChanged);
            // 
            // txtSizePreview
            // 
            txtSizePreview.BackColor = Color.White;
            txtSizePreview.Location = new Point(2, 2);
            txtSizePreview.Multiline = true;
            txtSizePreview.Name = StringTable.qs(-1832536364);
            txtSizePreview.Size = new Size(238, 67);
            txtSizePreview.TabIndex = 0;
            txtSizePreview.Text = StringTable.qs(-1832536352);
            txtSizePreview.WordWrap = false;
            // 
            // btnOpenSizeSetting
            // 
            btnOpenSizeSetting.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnOpenSizeSetting.BackColor = Color.White;
            btnOpenSizeSetting.Image = ImageResources.os();
            btnOpenSizeSetting.Location = new Point(935, 74);
            btnOpenSizeSetting.Name = StringTable.qs(-1832536001);
            btnOpenSizeSetting.Size = new Size(45, 45);
            btnOpenSizeSetting.TabIndex = 63;
            btnOpenSizeSetting.UseVisualStyleBackColor = false;
            btnOpenSizeSetting.Click += new EventHandler(btnOpenSizeSetting_Click);
            // 
            // ctlReceive
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(pnlSize);
            Controls.Add(pnlHint);
            Controls.Add(btnClose);
            Controls.Add(lblStat);
            Controls.Add(pnlLog);
            Controls.Add(pnlWaitPanel);
            Controls.Add(txtPath);
            Controls.Add(rtbEdit);
            Controls.Add(pnlSide);
            Controls.Add(btnSave);
            Controls.Add(btnOpenSizeSetting);
            Controls.Add(btnClear);
            Name = StringTable.qs(-1832535987);
            Size = new Size(982, 492);
            Load += new EventHandler(ctlReceive_Load);
            ctxContextMenu.ResumeLayout(false);
            pnlWaitPanel.ResumeLayout(false);
            pnlWaitPanel.PerformLayout();
            ((ISupportInitialize)(picCheck)).EndInit();
            pnlLog.ResumeLayout(false);
            pnlLog.PerformLayout();
            pnlSide.ResumeLayout(false);
            pnlSide.PerformLayout();
            ((ISupportInitialize)(picMode)).EndInit();
            pnlHint.ResumeLayout(false);
            ((ISupportInitialize)(picHint)).EndInit();
            pnlSize.ResumeLayout(false);
            pnlSize.PerformLayout();
            ((ISupportInitialize)(trkSize)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
        #endregion
    }
}
