/*
 * Provides the QR code screen for the bulk-processing form. InitHeader hides the parent form's
 * processing and approval menus and wires its display menu item to the click handler. That handler
 * reads the server entry from the RemoteConnectionString app setting and swaps a loopback host for
 * this machine's IPv4 address. It then writes an http URL on port 65432 into the header text box
 * and renders it as a QR image. The shared _header control is both the layout handed to the parent
 * and the place results are shown.
 */
using System;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Configuration;
using System.Net;

namespace CALLEMEX
{
    /// <summary>
    /// QRコード表示
    /// </summary>
    public class IkkatsuShoriDispQrCode : IIkkatsuShori
    {
        public const string DenpyoShuruiCd = "SYSTEM";
        public FormCallemexMain CallemexMainDlg { get; set; }

        #region -- バッチ処理共通
        public string GetKinoCd() { return "Z000000007"; }
        public string Title { get { return "QRコード表示"; } }

        /// <summary>
        /// One header instance lives with this object; GetHeaderLayout returns it and the click
        /// handler writes into its label, text box and picture box.
        /// </summary>
        private HeaderDispQrCode _header = new HeaderDispQrCode();
        public UserControl GetHeaderLayout() { return _header; }

        /// <summary>親の一括処理画面を取得</summary>
        private FormIkkatsuShori GetParentDlg()
        {
            // Assumes the header sits three levels below a FormIkkatsuShori; otherwise the cast or
            // a null Parent throws.
            return (FormIkkatsuShori)_header.Parent.Parent.Parent;
        }

        /// <summary>ヘッダ部コントロール初期表示時処理</summary>
        public void InitHeader()
        {
            FormIkkatsuShori parent = GetParentDlg();

            #region メニューの表示/非表示
            parent.ToolStripMenuItemHyoji.Visible = true;
            parent.ToolStripMenuItemHyoji.Text = "WebサーバURLを表示";
            // The URL display is only reachable after InitHeader has attached this handler.
            parent.ToolStripMenuItemHyoji.Click += ToolStripMenuItemHyoji_Click;
            parent.ToolStripMenuItemShori.Visible = false;
            parent.ToolStripMenuItemTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemTorikeshi.Visible = false;
            parent.ToolStripMenuItemAllSelect.Visible = false;
            parent.ToolStripMenuItemClearSelected.Visible = false;
            parent.ToolStripMenuItemShoninHyoji.Visible = false;
            parent.ToolStripMenuItemShonin.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshiHyoji.Visible = false;
            parent.ToolStripMenuItemShoninTorikeshi.Visible = false;
            #endregion
        }

        /// <summary>明細部DGV初期表示時処理</summary>
        public void InitMeisai(DataGridView dv)
        {
            // 明細部にアイテムは表示しない
            return;
        }
        #endregion
        
        #region -- 画面固有
        /// <summary>WebサーバURLを表示を押下した時の処理</summary>
        void ToolStripMenuItemHyoji_Click(object sender, EventArgs e)
        {
            FormIkkatsuShori parent = GetParentDlg();
            _header.label_QRType.Text = "WebサーバURL";
            try
            {
                // If the setting is missing, ToLower throws and the catch below reports it. For
                // example, "Server=LocalHost;Database=x" yields the first segment containing
                // "server", here "server=localhost".
                var server = ConfigurationManager.AppSettings["RemoteConnectionString"].ToLower().Split(';').Where(x => x.Contains("server")).FirstOrDefault();
                // In this branch no QR is drawn, but the operation log below is still written.
                if (server == null)
                {
                    MessageBox.Show("configファイルが不正です。「server」が未定義です", Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                }
                else
                {
                    // Keeps the text from the first '=' on, drops leading '=' and then whitespace:
                    // "server = localhost " becomes "localhost".
                    string hostAddr = new string(server.SkipWhile(x => x != '=').ToArray())
                                    .TrimStart('=')
                                    .Trim();
                    // A loopback host would point a scanning device at itself, so it is replaced
                    // by the first IPv4 address of this machine; with none found it stays as is.
                    if(hostAddr == "localhost"|| hostAddr == "127.0.0.1")
                    {
                        foreach (var ip in Dns.GetHostAddresses(Dns.GetHostName()))
                        {
                            if (ip.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                            {
                                hostAddr = ip.ToString();
                                break;
                            }

                        }
                    }
                    hostAddr = "http://"+ hostAddr + ":65432/";
                    _header.textBoxQRCode.Text = hostAddr;

                    var bw = new ZXing.BarcodeWriter();
                    bw.Format = ZXing.BarcodeFormat.QR_CODE;

                    // Renders a 130x130 pixel image with a 2-module quiet zone and error
                    // correction level M.
                    bw.Options.Height = 130;
                    bw.Options.Width = 130;
                    bw.Options.Margin = 2;
                    bw.Options.Hints.Add(ZXing.EncodeHintType.CHARACTER_SET, "UTF-8");
                    bw.Options.Hints.Add(ZXing.EncodeHintType.ERROR_CORRECTION, ZXing.QrCode.Internal.ErrorCorrectionLevel.M);


                    // BarcodeWriter gives a 24bpp bitmap, which Mono's PictureBox paints as nothing on
                    // screen; a 32bpp ARGB copy of it shows.
                    using (var qr = bw.Write(hostAddr)) _header.pictureBoxQrCode.Image = new System.Drawing.Bitmap(qr);
                }

                // 操作ログ
                CommonDbFunc.InsertSosaLog(GetKinoCd(), CommonDbFunc.EnumSosaKb.Etsuran, string.Format("WebサーバURL表示"), 1);
            }
            catch (Exception ex)
            {
                // Any failure, including a bad config or a DNS error, ends here before the log is
                // written.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }

        }
        #endregion

    }

}
