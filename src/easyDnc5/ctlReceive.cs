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
        private SerialSettingsPanel pMacX = null;
        private char chrAckLF = (char)10, chrAckCR = (char)13;
        private bool boMool = false;
        private int iMox = 0;
        private SerialPort sReceivePort = null;
        private bool boRemo = false;
        private PacketSender sk1 = null;
        private int iCTimeOut = 3;
        private ctlSend GoMyPage = null;
        private Button     btnS1;
        private RichTextBox rtbEdit;
        private Panel      pnlz2;
        private Label      lblC;
        private TextBox    txttest;
        private Timer      tmrTimer;
        private Label      lblwait;
        private PictureBox picCheck;
        private Panel      pnlWaitPanel;
        private Panel      pnlF;
        private TextBox    txtAyar;
        private Button     ayarlarKapat;
        private Label      lblPCB;
        private Label      lbldiagnos;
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
        private PictureBox ZdraftImg;
        private Button     btnClose1;
        private Label      lblD;
        private Panel      ayarlarYazi;
        private PictureBox stErmsg2;
        private Label      lblResize;
        private Button     btnResizeAyarSil;
        private Timer      tmrFrame;
        private Panel      pnlS3;
        private Button     btnSizeSettingClear;
        private TrackBar   trkSize;
        private TextBox    txtD;
        private Button     btnOpenSizeSetting;
        private List<byte> bFrame = new List<byte>();
        private bool boFrame = false;
        private int iFrame = 0;
        private IContainer cs = null;
        #endregion
        #endregion
        #region constructor(esas)
        public ctlReceive(SerialPort sPort, PacketSender sk1, SerialSettingsPanel ctl, bool boRemo)
        {
            InitializeComponent();
            rtbEdit.Font = new Font(rtbEdit.Font.Name, AppSettings.ThemeLevel);
            this.sk1 = sk1;
            this.sReceivePort = sPort;
            this.pMacX = ctl;
            this.boRemo = boRemo;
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
            if (AppSettings.UseLegacyStore)
            {
                btnClose1.Visible = false;
            }
            // For this setting or in verbose mode the two roles swap. CR (13) then acts as the
            // line break and LF (10) is the one removed in processRxData.
            if (pMacX.GetReceiveLineEnding() == StringTable.qs(-1832537803) || pMacX.IsVerbose)
            {
                chrAckLF = (char)13;
                chrAckCR = (char)10;
            }
            lblC.Text += StringTable.qs(-1832536128) + pMacX.GetMachineName() + StringTable.qs(-1832537091);
            if (pMacX.GetPortNumber() == 0)
            {
                lblC.Text += StringTable.qs(-1832537102) + pMacX.Title + StringTable.qs(-1832536128);
                lblC.Text += StringTable.qs(-1832535012) + pMacX.Progress + StringTable.qs(-1832536128);
            }
            else
            {
                lblC.Text += StringTable.qs(-1832534993) + pMacX.GetPortNumber() + StringTable.qs(-1832536128);
                lblC.Text += pMacX.GetBaudRate() + StringTable.qs(-1832534977) +
                pMacX.GetParityName().Substring(0, 1) + StringTable.qs(-1832534977) + pMacX.GetDataBits() +
                StringTable.qs(-1832534977) + pMacX.GetStopBits() + StringTable.qs(-1832536128);
                if (AppSettings.SettingKeys[pMacX.Version] != StringTable.qs(-1832537983))
                {
                    lblC.Text += AppSettings.SettingKeys[pMacX.Version] + StringTable.qs(-1832536128);
                }
            }
            if (pMacX.IsVerbose)
            {
                lblC.Text += StringTable.qs(-1832534985);
            }
            if (boRemo)
            {
                lblD.Text = StringTable.qs(-1832534973);
                ZdraftImg.Image = ImageResources.pr();
                btnClear.Visible = false;
                btnS1.Visible = false;
                rtbEdit.Width += 53;
                pnlWaitPanel.Visible = true;
                lblStat.Visible = false;
            }
            else
            {
                ayarlarYazi.Top += 50;
                ayarlarYazi.Visible = true;
            }
            if (pMacX.Version == 5)
            {
                tmrFrame.Enabled = true;
            }
        }

        /// <summary>
        /// save etme(buton)
        /// save dialog oylum açyor<-(dosyaya kaydet secenegi)
        /// açylan formdan secilen dosya adi txt text kutusuna isleniyor
        /// </summary>
        private void btnS1_Click(object sender, EventArgs e)
        {
            SaveFileDialog dialog = new SaveFileDialog();
            dialog.InitialDirectory = pMacX.GetReceiveFolder();
            dialog.RestoreDirectory = true;
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                rtbEdit.SaveFile(dialog.FileName, RichTextBoxStreamType.PlainText);
                txttest.Text = dialog.FileName;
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
            int iIterator = 0;
            // The side panel is slid out of view one pixel per step, and the editor and path box
            // gain its 114 pixels. The else branch undoes this once the width is back to 375 or
            // more. The Left > -1 and Left < -1 checks keep each move from repeating.
            if (this.Width < 375)
            {
                if (pnlz2.Left > -1)
                {
                    for (iIterator = 0; iIterator < pnlz2.Width; iIterator++)
                    {
                        pnlz2.Left -= 1;
                    }
                    rtbEdit.Left = 1;
                    rtbEdit.Width += 114;
                    txttest.Left = 1;
                    txttest.Width += 114;
                    if (boRemo)
                    {
                        rtbEdit.Height -= 50;
                    }
                }
            }
            else
            if (pnlz2.Left < -1)
            {
                for (iIterator = 0; iIterator < pnlz2.Width; iIterator++)
                {
                    pnlz2.Left += 1;
                }
                rtbEdit.Width -= 114;
                rtbEdit.Left = 114;
                txttest.Width -= 114;
                txttest.Left = 114;
                if (boRemo)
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
            string sPcbSerial = string.Empty;
            // Counts idle seconds (Interval is 1000 ms). processRxData resets it to 0, so the
            // transfer is treated as finished after Channel + 1 seconds without data. With Channel
            // = 2 that is 3 quiet ticks.
            iCTimeOut++;
            if (iCTimeOut >= pMacX.Channel + 1)
            {
                tmrTimer.Enabled = false;
                if (!boRemo)
                {
                    txttest.Text = GetPcbSerial();
                    btnS1.Enabled = true;
                }
                else
                {
                    string pattern = StringTable.qs(-1832534952);
                    bool boInside = false;
                    // Remote mode: the program request is searched after the Locale marker. If the
                    // marker is missing, the received text is saved to a file named after the
                    // extracted serial instead.
                    int iLocale = rtbEdit.Text.IndexOf(pMacX.Locale);
                    int iPos = 0;
                    if (iLocale > -1)
                    {
                        bool boFound = false;
                        boInside = true;
                        // First pass: characters inside parentheses after the marker are
                        // collected. A closing parenthesis or a line end ends the value, and it is
                        // used once it has more than one non-blank character.
                        for (iPos = iLocale + pMacX.Locale.Length; iPos < rtbEdit.Text.Length; iPos++)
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
                                sPcbSerial += chr;
                            }
                            else
                            if (boInside && StringTable.qs(-1832534906).IndexOf(chr) > -1)
                            {
                                sPcbSerial += char.ToUpper(chr);
                            }
                            if (!boInside && sPcbSerial.Trim().Length > 1)
                            {
                                GetSendControl(sPcbSerial.Trim());
                                boFound = true;
                                break;
                            }
                        }
                        // Fallback when no bracketed value was found: collection starts at the
                        // first 'P' after the marker and runs to the end of the line, upper-cased.
                        // The scan starts one character past the marker.
                        if (!boFound)
                        {
                            bool boLineEnd = false;
                            bool boStarted = false;
                            for (iPos = iLocale + pMacX.Locale.Length + 1; iPos < rtbEdit.Text.Length; iPos++)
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
                                    if (boLineEnd && sPcbSerial.Trim().Length > 1)
                                    {
                                        GetSendControl(sPcbSerial.Trim());
                                        break;
                                    }
                                    if (boStarted)
                                    {
                                        sPcbSerial += char.ToUpper(chr);
                                    }
                                }
                            }
                        }
                    }
                    else
                    {
                        string txtfilter = string.Empty;
                        sPcbSerial = GetPcbSerial();
                        string strFn = pMacX.GetReceiveFolder() + StringTable.qs(-1832534875) + sPcbSerial;
                        if (pMacX.Theme != string.Empty)
                        {
                            strFn = strFn + StringTable.qs(-1832534851) + pMacX.Theme;
                        }
                        strFn = strFn.Replace(StringTable.qs(-1832534859), StringTable.qs(-1832534851));
                        // An empty serial means no file name can be built, so nothing is saved and
                        // only a message is reported.
                        if (sPcbSerial != string.Empty)
                        {
                            try
                            {
                                rtbEdit.SaveFile(strFn, RichTextBoxStreamType.PlainText);
                                txtfilter = StringTable.qs(-1832534836) + strFn;
                            }
                            catch
                            {
                                txtfilter = StringTable.qs(-1832534821) + strFn;
                            }
                        }
                        else
                        {
                            txtfilter = StringTable.qs(-1832534806);
                        }
                        // The text is cleared even when the save failed, so failed content is not
                        // kept in the editor.
                        rtbEdit.Clear();
                        try
                        {
                            ((HostForm)this.ParentForm).Log(txtfilter);
                        }
                        catch
                        { }
                    }
                    rtbEdit.Clear();
                    lblwait.Text = StringTable.qs(-1832534762);
                    // In frame mode the NAK poll is started again so that the next remote request
                    // can be received.
                    if (pMacX.Version == 5 && boRemo)
                    {
                        tmrFrame.Enabled = true;
                    }
                }
            }
        }
        /// <summary>
        /// dk ye rtb harici parse edilmemis data setleniyor.
        /// </summary>
        private void GetDkRtb()
        {
            ((HostForm)this.ParentForm).Log(rtbEdit);
        }
        private void GetSendControl(string RemoData)
        {
            GoMyPage = new ctlSend(sReceivePort, sk1, pMacX, RemoData, null);
            this.ParentForm.Controls.Add(GoMyPage);
            GoMyPage.Left = 0;
            GoMyPage.Top = 0;
            GoMyPage.Size = this.ClientSize;
            GoMyPage.Anchor = (AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right);
            GoMyPage.BringToFront();//His page comes to the front
        }
        /// <summary>
        /// dk ye rtb harici seriz olarak setleniyor.
        /// </summary>
        private string GetPcbSerial()
        {
            string bar = StringTable.qs(-1832534752);
            string     line = string.Empty;
            int iBar = 0;
            int enableline = 0;
            int qrserialnumarator = 0;
            string getSerial = string.Empty;
            // Only the first five lines are checked for the tag. The value starts 7 characters
            // after the tag's index and runs up to the next ')' or to the end of the line.
            for (iBar = 0; iBar < 5; iBar++)
            {
                if (iBar == rtbEdit.Lines.Length)
                {
                    break;
                }
                enableline = rtbEdit.Lines[iBar].IndexOf(StringTable.qs(-1832534701));
                if (enableline > -1)
                {
                    line = rtbEdit.Lines[iBar];
                    enableline += 7;
                    qrserialnumarator = line.IndexOf(')', enableline);
                    if (qrserialnumarator < 0)
                    {
                        qrserialnumarator = line.Length;
                    }
                    line = line.Substring(enableline, qrserialnumarator - enableline);
                    getSerial = line;
                    return getSerial;
                }
            }
            if (pMacX.Owner.Trim() == string.Empty)
            {
                getSerial = SearchNumExtractEnableLine();
            }
            else
            {
                // When Owner is set, the serial is the run of allowed characters right after the
                // first occurrence of Owner. The Owner text is put in front of it only for this
                // Label setting.
                enableline = rtbEdit.Text.IndexOf(pMacX.Owner);
                if (enableline < 0)
                {
                    getSerial = SearchNumExtractEnableLine();
                }
                else
                {
                    enableline += pMacX.Owner.Length;
                    while (enableline < rtbEdit.Text.Length)
                    {
                        if (bar.IndexOf(rtbEdit.Text[enableline]) > -1)
                        {
                            line = line + rtbEdit.Text[enableline];
                        }
                        else
                        {
                            if (line.Trim().Length > 0)
                            {
                                if (pMacX.Label == StringTable.qs(-1832538085))
                                {
                                    return pMacX.Owner + line;
                                }
                                return line;
                            }
                        }
                        enableline++;
                    }
                    // Reached when Owner is followed only by allowed characters up to the end of
                    // the text, or by nothing at all. That run is dropped and the general search
                    // is used instead.
                    getSerial = SearchNumExtractEnableLine();
                }
            }
            return getSerial;
        }
        private string SearchNumExtractEnableLine()
        {
            string barcode = string.Empty;
            bool ibarcodeSearchBar = false;
            string strfiltre = StringTable.qs(-1832534682);
            int iBar2 = 0;
            if (pMacX.Prefix == StringTable.qs(-1832538085))
            {
                strfiltre += StringTable.qs(-1832534667);
            }
            // Allowed characters outside parentheses are collected. The first disallowed character
            // after at least two collected ones ends the search. Anything inside parentheses is
            // skipped, and text that ends without such a stop returns empty.
            for (iBar2 = 0; iBar2 < rtbEdit.Text.Length; iBar2++)
            {
                if (rtbEdit.Text[iBar2] == '(')
                {
                    ibarcodeSearchBar = true;
                }
                else
                if (rtbEdit.Text[iBar2] == ')')
                {
                    ibarcodeSearchBar = false;
                }
                else
                if (!ibarcodeSearchBar && strfiltre.IndexOf(rtbEdit.Text[iBar2]) > -1)
                {
                    barcode = barcode + rtbEdit.Text[iBar2];
                }
                else
                if (barcode.Trim().Length > 1)
                {
                    return barcode;
                }
            }
            return string.Empty;
        }
        /// <summary>
        /// tasimak paneli hareket ettirmek için gerekli setleme ve diğer
        /// </summary>
        private void DpBtnTp_MouseDown(object sender, MouseEventArgs e)
        {
            Point mousePosition = pnlF.PointToClient(Control.MousePosition);
            // Dragging starts only from the panel's top 25 pixels, which act as its title strip.
            // iMox keeps the grab offset so the panel does not jump under the cursor.
            if (mousePosition.Y > 25)
            {
                return;
            }
            iMox = PointToClient(Control.MousePosition).X - pnlF.Left;
            boMool = true;
        }

        /// <summary>
        /// losma olayı
        /// asagidaki boMool true gelen kodun hareketi bitirir
        /// </summary>
        private void DpBtnTp_MouseUp_1(object sender, MouseEventArgs e)
        {
            boMool = false;
        }

        /// <summary>
        /// boMool hareket(sadece)
        /// mouse gönderilen tasima panelini ilgilendiriyor
        /// </summary>
        private void DpBtnTp_MouseMove_1(object sender, MouseEventArgs e)
        {
            if (boMool)
            {
                pnlF.Top = PointToClient(Control.MousePosition).Y;
                pnlF.Left = PointToClient(Control.MousePosition).X - iMox;
            }
        }
        /// <summary>
        /// pencere kapatma olayı
        /// </summary>
        private void DpBtnClose_Click(object sender, EventArgs e)
        {
            pnlF.Visible = false;
        }

        /// <summary>
        /// pencere açma olayı
        /// </summary>
        private void lblID_Click(object sender, EventArgs e)
        {
            txtAyar.Text = ((HostForm)this.ParentForm).GetLog();
            pnlF.Top = 50;
            pnlF.Left = 50;
            pnlF.Visible = true;
            pnlF.BringToFront();
        }

        /// <summary>
        /// flag temizlemek için gerekli olay
        /// </summary>
        private void lblFC_Click(object sender, EventArgs e)
        {
            try
            {
                ((HostForm)this.ParentForm).ClearLog();
            }
            catch
            { }
            txtAyar.Clear();
        }
        private void btnB1_Click(object sender, EventArgs e)
        {
            GetDkRtb();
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
            if (bytes.Length < 1)
            {
                return;
            }
            if (pMacX.Version == 5)
            {
                // Every incoming read resets the tick counter, so tmrFrame_Tick only counts
                // seconds of silence.
                iFrame = 0;
                // A 0x04 as the first byte while no frame is buffered ends the transfer. It resets
                // the frame state, stops the frame timer and replies with 0x06.
                if (bFrame.Count == 0 && bytes[0] == 0x04)
                {
                    bFrame.Clear();
                    boFrame = false;
                    iFrame = 0;
                    tmrFrame.Enabled = false;
                    sReceivePort.Write(((char)0x06).ToString());
                    return;
                }
                if (bFrame.Count == 0)
                {
                    // When no frame is in progress, bytes before the first 0x01 are dropped and
                    // collection starts at that 0x01. A read with no 0x01 adds nothing, so bFrame
                    // stays empty.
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
                // A frame is only judged once at least 132 bytes are buffered: 3 leading bytes,
                // 128 bytes of text and a trailing checksum byte. Shorter reads just accumulate
                // and return without any reply.
                if (bFrame.Count < 132)
                {
                    return;
                }
                // Checksum covers the bytes from index 3 up to but not including the last byte. In
                // a 132-byte frame that is 128 bytes, indices 3..130, compared with the byte at
                // index 131. Any bytes that arrive past 132 in the same read are also included in
                // the sum.
                if (AppSettings.ComputeChecksum(bFrame.GetRange(3, bFrame.Count - 4).ToArray()) == bFrame[bFrame.Count - 1])
                {
                    sReceivePort.Write(new Byte [] { 6 }, 0, 1);
                    // Only the 128 text bytes at offset 3 are decoded, using code page 437. The
                    // header and checksum bytes never reach the editor.
                    strTxt = System.Text.Encoding.GetEncoding(437).GetString(bFrame.GetRange(3, 128).ToArray());
                    bFrame.Clear();
                }
                else
                {
                    // On a checksum mismatch, 0x15 is sent and the whole buffer is discarded, so
                    // the sender must repeat the full frame.
                    sReceivePort.Write(new Byte [] { 0x15 }, 0, 1);
                    bFrame.Clear();
                    return;
                }
            }
            else
            {
                strTxt = System.Text.Encoding.GetEncoding(437).GetString(bytes);
            }
            if (rtbEdit.Focused)
            {
                txttest.Focus();
            }
            // The first data of a transfer starts the idle timer and hides the hint panel. Later
            // reads only reset iCTimeOut, which keeps the timer from finishing while data keeps
            // arriving.
            if (!tmrTimer.Enabled)
            {
                ayarlarYazi.Visible = false;
                strTxt = strTxt.Replace(chrAckLF.ToString(), "\r\n");

                tmrTimer.Enabled = true;
                lblwait.Text = StringTable.qs(-1832534638);
            }
            iCTimeOut = 0;
            // The CR-role character and the bytes 0x11-0x14 are first mapped to '\0' and then
            // removed together. The LF-role character then becomes "\r\n", so each line ends
            // exactly once with CRLF.
            strTxt = strTxt.Replace(chrAckCR, '\0');
            strTxt = strTxt.Replace('\x11', '\0');
            strTxt = strTxt.Replace('\x12', '\0');
            strTxt = strTxt.Replace('\x13', '\0');
            strTxt = strTxt.Replace('\x14', '\0');
            strTxt = strTxt.Replace('\0'.ToString(), string.Empty);
            strTxt = strTxt.Replace(chrAckLF.ToString(), "\r\n");
            rtbEdit.AppendText(strTxt);
        }

        private void miCut_Click(object sender, EventArgs e)
        {
            try
            {
                Clipboard.SetText(rtbEdit.SelectedText, TextDataFormat.Text);
                rtbEdit.SelectedText = string.Empty;
            }
            catch { }
        }
        private void miPaste_Click(object sender, EventArgs e)
        {
            try
            {
                rtbEdit.SelectedText = Clipboard.GetText(TextDataFormat.Text);
            }
            catch { }
        }
        private void miCopy_Click(object sender, EventArgs e)
        {
            try
            {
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
        private void btnClose1_Click(object sender, EventArgs e)
        {
            AppSettings.ParentForm.CloseMachine(pMacX.GetPortName());
        }
        private void btnResizeAyarSil_Click(object sender, EventArgs e)
        {
            ayarlarYazi.Visible = false;
        }

        /// <summary>
        /// tekrar gonderimeden dolayi nak gonderilmesini ayarlıyor
        /// maximum tekrar sınırlaması
        /// gerekli nak byte gönderiliyor
        /// </summary>
        private void tmrFrame_Tick(object sender, EventArgs e)
        {
            // In debug mode no NAK polling or frame timeout happens.
            if (pMacX.IsDebug)
            {
                return;
            }
            iFrame++;
            // While a frame is in progress, 5 silent ticks (about 5 s) abandon the partial frame
            // and stop polling. While idle, 0x15 is sent every 2 ticks to prompt the sender.
            if (boFrame)
            {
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
                iFrame = 0;
                sReceivePort.Write(new Byte [] { 0x15 }, 0, 1);
            }
        }

        /// <summary>
        /// txt için boyut ayarlayıcı.
        /// panel(pnlS3) boyutlama veya ayarlaması için gereklidir.
        /// true iken pnlS3 gizlenir
        /// </summary>
        private void btnOpenSizeSetting_Click(object sender, EventArgs e)
        {
            if (pnlS3.Visible)
            {
                pnlS3.Visible = false;
            }
            else
            {
                try
                {
                    // The TrackBar only accepts 8..28, so a font size outside that range throws.
                    // The slider then falls back to 10.
                    trkSize.Value = (int)rtbEdit.Font.Size;
                }
                catch
                {
                    trkSize.Value = trkSize.Minimum + 2;
                }
                pnlS3.Visible = true;
            }
        }
        private void btnSizeSettingClear_Click(object sender, EventArgs e)
        {
            // The preview box's font becomes the editor font and its size is stored as the saved
            // theme size that the constructor uses.
            rtbEdit.Font = txtD.Font;
            AppSettings.ThemeLevel = (int)rtbEdit.Font.Size;
            AppSettings.SaveLayoutSettings();
            pnlS3.Visible = false;
        }
        private void trkSize_ValueChanged(object sender, EventArgs e)
        {
            txtD.Font = new Font(rtbEdit.Font.Name, trkSize.Value);
        }
        #endregion
        #region design
        ///Normal Dispose Override.
        protected override void Dispose(bool disposing)
        {
            if (disposing && cs != null)
            {
                cs.Dispose();
            }
            base.Dispose(disposing);
        }
        ///codes burada üretiliyor.
        private void InitializeComponent()
        {
            cs = new Container();
            rtbEdit = new RichTextBox();
            ctxContextMenu = new ContextMenuStrip(cs);
            miCut = new ToolStripMenuItem();
            miCopy = new ToolStripMenuItem();
            miPaste = new ToolStripMenuItem();
            menuSep0 = new ToolStripSeparator();
            miSelectAll = new ToolStripMenuItem();
            menuSep1 = new ToolStripSeparator();
            miClear = new ToolStripMenuItem();
            txttest = new TextBox();
            lblPCB = new Label();
            pnlWaitPanel = new Panel();
            picCheck = new PictureBox();
            lblwait = new Label();
            tmrTimer = new Timer(cs);
            pnlF = new Panel();
            lbldiagnos = new Label();
            txtAyar = new TextBox();
            ayarlarKapat = new Button();
            pnlz2 = new Panel();
            ZdraftImg = new PictureBox();
            lblC = new Label();
            lblD = new Label();
            btnClose1 = new Button();
            btnClear = new Button();
            lblStat = new Label();
            btnS1 = new Button();
            ayarlarYazi = new Panel();
            stErmsg2 = new PictureBox();
            lblResize = new Label();
            btnResizeAyarSil = new Button();
            tmrFrame = new Timer(cs);
            pnlS3 = new Panel();
            btnSizeSettingClear = new Button();
            trkSize = new TrackBar();
            txtD = new TextBox();
            btnOpenSizeSetting = new Button();
            ctxContextMenu.SuspendLayout();
            pnlWaitPanel.SuspendLayout();
            ((ISupportInitialize)(picCheck)).BeginInit();
            pnlF.SuspendLayout();
            pnlz2.SuspendLayout();
            ((ISupportInitialize)(ZdraftImg)).BeginInit();
            ayarlarYazi.SuspendLayout();
            ((ISupportInitialize)(stErmsg2)).BeginInit();
            pnlS3.SuspendLayout();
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
            // txttest
            // 
            txttest.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Left)
                        | AnchorStyles.Right)));
            txttest.BackColor = Color.White;
            txttest.BorderStyle = BorderStyle.FixedSingle;
            txttest.ForeColor = Color.Black;
            txttest.Location = new Point(115, 3);
            txttest.Name = StringTable.qs(-1832536438);
            txttest.ReadOnly = true;
            txttest.Size = new Size(797, 20);
            txttest.TabIndex = 34;
            // 
            // lblPCB
            // 
            lblPCB.AutoSize = true;
            lblPCB.Cursor = Cursors.Hand;
            lblPCB.Font = new Font(StringTable.qs(-1832536967), 9f, FontStyle.Underline, GraphicsUnit.Point, ((0)));
            lblPCB.ForeColor = Color.Blue;
            lblPCB.Location = new Point(28, 0);
            lblPCB.Name = StringTable.qs(-1832534378);
            lblPCB.Size = new Size(65, 15);
            lblPCB.TabIndex = 32;
            lblPCB.Text = StringTable.qs(-1832534363);
            lblPCB.Click += new EventHandler(lblID_Click);
            // 
            // pnlWaitPanel
            // 
            pnlWaitPanel.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Left)));
            pnlWaitPanel.BackColor = Color.White;
            pnlWaitPanel.Controls.Add(lblPCB);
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
            // pnlF
            // 
            pnlF.BackColor = Color.SteelBlue;
            pnlF.Controls.Add(lbldiagnos);
            pnlF.Controls.Add(txtAyar);
            pnlF.Controls.Add(ayarlarKapat);
            pnlF.Location = new Point(120, 38);
            pnlF.Name = StringTable.qs(-1832534293);
            pnlF.Size = new Size(435, 268);
            pnlF.TabIndex = 41;
            pnlF.Visible = false;
            pnlF.MouseDown += new MouseEventHandler(DpBtnTp_MouseDown);
            pnlF.MouseMove += new MouseEventHandler(DpBtnTp_MouseMove_1);
            pnlF.MouseUp += new MouseEventHandler(DpBtnTp_MouseUp_1);
            // 
            // lbldiagnos
            // 
            lbldiagnos.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
            lbldiagnos.AutoSize = true;
            lbldiagnos.BackColor = Color.White;
            lbldiagnos.Cursor = Cursors.Hand;
            lbldiagnos.Font = new Font(StringTable.qs(-1832536967), 9f, FontStyle.Underline, GraphicsUnit.Point, ((0)));
            lbldiagnos.ForeColor = Color.Blue;
            lbldiagnos.Location = new Point(355, 241);
            lbldiagnos.Name = StringTable.qs(-1832534278);
            lbldiagnos.Size = new Size(60, 15);
            lbldiagnos.TabIndex = 2;
            lbldiagnos.Text = StringTable.qs(-1832534264);
            lbldiagnos.Click += new EventHandler(lblFC_Click);
            // 
            // txtAyar
            // 
            txtAyar.Location = new Point(3, 23);
            txtAyar.Multiline = true;
            txtAyar.Name = StringTable.qs(-1832534248);
            txtAyar.Size = new Size(429, 242);
            txtAyar.TabIndex = 0;
            txtAyar.WordWrap = false;
            // 
            // ayarlarKapat
            // 
            ayarlarKapat.BackColor = Color.SteelBlue;
            ayarlarKapat.FlatStyle = FlatStyle.Flat;
            ayarlarKapat.ForeColor = Color.White;
            ayarlarKapat.Location = new Point(400, -3);
            ayarlarKapat.Name = StringTable.qs(-1832534233);
            ayarlarKapat.Size = new Size(32, 20);
            ayarlarKapat.TabIndex = 1;
            ayarlarKapat.Text = StringTable.qs(-1832534219);
            ayarlarKapat.TextAlign = ContentAlignment.BottomCenter;
            ayarlarKapat.UseVisualStyleBackColor = false;
            ayarlarKapat.Click += new EventHandler(DpBtnClose_Click);
            // 
            // pnlz2
            // 
            pnlz2.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left)));
            pnlz2.BackColor = Color.White;
            pnlz2.BackgroundImageLayout = ImageLayout.None;
            pnlz2.Controls.Add(ZdraftImg);
            pnlz2.Controls.Add(lblC);
            pnlz2.Controls.Add(lblD);
            pnlz2.Location = new Point(2, 2);
            pnlz2.Name = StringTable.qs(-1832537291);
            pnlz2.Size = new Size(111, 490);
            pnlz2.TabIndex = 33;
            // 
            // ZdraftImg
            // 
            ZdraftImg.Image = ImageResources.pq();
            ZdraftImg.Location = new Point(9, 22);
            ZdraftImg.Name = StringTable.qs(-1832534195);
            ZdraftImg.Size = new Size(86, 42);
            ZdraftImg.SizeMode = PictureBoxSizeMode.AutoSize;
            ZdraftImg.TabIndex = 30;
            ZdraftImg.TabStop = false;
            // 
            // lblC
            // 
            lblC.Anchor = ((AnchorStyles)(((AnchorStyles.Top | AnchorStyles.Bottom) 
                        | AnchorStyles.Left)));
            lblC.BackColor = Color.Transparent;
            lblC.ImageAlign = ContentAlignment.TopLeft;
            lblC.Location = new Point(5, 71);
            lblC.Margin = new Padding(0);
            lblC.Name = StringTable.qs(-1832537168);
            lblC.Size = new Size(101, 355);
            lblC.TabIndex = 28;
            lblC.Text = StringTable.qs(-1832534178);
            // 
            // lblD
            // 
            lblD.Font = new Font(StringTable.qs(-1832536967), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((0)));
            lblD.ForeColor = Color.Gray;
            lblD.Location = new Point(2, 1);
            lblD.Name = StringTable.qs(-1832534189);
            lblD.Size = new Size(109, 23);
            lblD.TabIndex = 45;
            lblD.Text = StringTable.qs(-1832534171);
            lblD.TextAlign = ContentAlignment.MiddleCenter;
            // 
            // btnClose1
            // 
            btnClose1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnClose1.BackColor = Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(192)))), ((int)(((byte)(0)))));
            btnClose1.Font = new Font(StringTable.qs(-1832536967), 8.25f, FontStyle.Bold, GraphicsUnit.Point, ((0)));
            btnClose1.ForeColor = Color.White;
            btnClose1.Location = new Point(935, 2);
            btnClose1.Name = StringTable.qs(-1832534153);
            btnClose1.Size = new Size(44, 23);
            btnClose1.TabIndex = 51;
            btnClose1.Text = StringTable.qs(-1832534219);
            btnClose1.UseVisualStyleBackColor = false;
            btnClose1.Click += new EventHandler(btnClose1_Click);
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
            lblStat.Click += new EventHandler(btnB1_Click);
            // 
            // btnS1
            // 
            btnS1.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            btnS1.BackColor = Color.White;
            btnS1.Image = ImageResources.pl();
            btnS1.Location = new Point(935, 124);
            btnS1.Name = StringTable.qs(-1832534103);
            btnS1.Size = new Size(45, 45);
            btnS1.TabIndex = 32;
            btnS1.UseVisualStyleBackColor = false;
            btnS1.Click += new EventHandler(btnS1_Click);
            // 
            // ayarlarYazi
            // 
            ayarlarYazi.BackColor = Color.White;
            ayarlarYazi.BorderStyle = BorderStyle.FixedSingle;
            ayarlarYazi.Controls.Add(stErmsg2);
            ayarlarYazi.Controls.Add(lblResize);
            ayarlarYazi.Controls.Add(btnResizeAyarSil);
            ayarlarYazi.Location = new Point(123, 14);
            ayarlarYazi.Name = StringTable.qs(-1832534089);
            ayarlarYazi.Size = new Size(303, 114);
            ayarlarYazi.TabIndex = 52;
            ayarlarYazi.Visible = false;
            // 
            // stErmsg2
            // 
            stErmsg2.Image = ImageResources.ou();
            stErmsg2.Location = new Point(12, 33);
            stErmsg2.Name = StringTable.qs(-1832537273);
            stErmsg2.Size = new Size(56, 52);
            stErmsg2.TabIndex = 3;
            stErmsg2.TabStop = false;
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
            // btnResizeAyarSil
            // 
            btnResizeAyarSil.FlatStyle = FlatStyle.Flat;
            btnResizeAyarSil.Location = new Point(266, -1);
            btnResizeAyarSil.Name = StringTable.qs(-1832536045);
            btnResizeAyarSil.Size = new Size(32, 19);
            btnResizeAyarSil.TabIndex = 0;
            btnResizeAyarSil.Text = StringTable.qs(-1832534219);
            btnResizeAyarSil.UseVisualStyleBackColor = true;
            btnResizeAyarSil.Click += new EventHandler(btnResizeAyarSil_Click);
            // 
            // tmrFrame
            // 
            tmrFrame.Interval = 1000;
            tmrFrame.Tick += new EventHandler(tmrFrame_Tick);
            // 
            // pnlS3
            // 
            pnlS3.Anchor = ((AnchorStyles)((AnchorStyles.Top | AnchorStyles.Right)));
            pnlS3.BorderStyle = BorderStyle.FixedSingle;
            pnlS3.Controls.Add(btnSizeSettingClear);
            pnlS3.Controls.Add(trkSize);
            pnlS3.Controls.Add(txtD);
            pnlS3.Location = new Point(683, 124);
            pnlS3.Name = StringTable.qs(-1832536402);
            pnlS3.Size = new Size(245, 126);
            pnlS3.TabIndex = 62;
            pnlS3.Visible = false;
            // 
            // btnSizeSettingClear
            // 
            btnSizeSettingClear.Location = new Point(195, 72);
            btnSizeSettingClear.Name = StringTable.qs(-1832536388);
            btnSizeSettingClear.Size = new Size(45, 45);
            btnSizeSettingClear.TabIndex = 2;
            btnSizeSettingClear.Text = StringTable.qs(-1832536871);
            btnSizeSettingClear.UseVisualStyleBackColor = true;
            btnSizeSettingClear.Click += new EventHandler(btnSizeSettingClear_Click);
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
            // txtD
            // 
            txtD.BackColor = Color.White;
            txtD.Location = new Point(2, 2);
            txtD.Multiline = true;
            txtD.Name = StringTable.qs(-1832536364);
            txtD.Size = new Size(238, 67);
            txtD.TabIndex = 0;
            txtD.Text = StringTable.qs(-1832536352);
            txtD.WordWrap = false;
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
            Controls.Add(pnlS3);
            Controls.Add(ayarlarYazi);
            Controls.Add(btnClose1);
            Controls.Add(lblStat);
            Controls.Add(pnlF);
            Controls.Add(pnlWaitPanel);
            Controls.Add(txttest);
            Controls.Add(rtbEdit);
            Controls.Add(pnlz2);
            Controls.Add(btnS1);
            Controls.Add(btnOpenSizeSetting);
            Controls.Add(btnClear);
            Name = StringTable.qs(-1832535987);
            Size = new Size(982, 492);
            Load += new EventHandler(ctlReceive_Load);
            ctxContextMenu.ResumeLayout(false);
            pnlWaitPanel.ResumeLayout(false);
            pnlWaitPanel.PerformLayout();
            ((ISupportInitialize)(picCheck)).EndInit();
            pnlF.ResumeLayout(false);
            pnlF.PerformLayout();
            pnlz2.ResumeLayout(false);
            pnlz2.PerformLayout();
            ((ISupportInitialize)(ZdraftImg)).EndInit();
            ayarlarYazi.ResumeLayout(false);
            ((ISupportInitialize)(stErmsg2)).EndInit();
            pnlS3.ResumeLayout(false);
            pnlS3.PerformLayout();
            ((ISupportInitialize)(trkSize)).EndInit();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion
        #endregion
    }
}
