/*
 * Hosts a batch-processing screen whose header panel, title, function code and grid setup all come
 * from the IIkkatsuShori given to the constructor; the form places them and writes start and end
 * operation logs. Printing is driven from outside in the order ReadyPrint once, Print for each
 * Excel file, then EndPrint. When the 一括 menu item is checked, one ExcelCtrlClass2 kept in
 * _excelCtrl prints every file directly. Otherwise each file is handed to the shell one by one.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// 一括処理フォーム
    /// </summary>
    public partial class FormIkkatsuShori : DockContent
    {
        #region プロパティ

        public FormCallemexMain CallemexMainDlg { get; set; }

        #endregion

        #region 一括処理固有メンバ

        /// <summary>
        /// Supplies everything screen-specific; set only in the constructor and used by every
        /// handler and by Load, so it must not be null.
        /// </summary>
        private IIkkatsuShori _ikkatsuShori;

        /// <summary>
        /// Holds a value only between ReadyPrint and EndPrint in 一括 mode; it is null before the
        /// first ReadyPrint and after EndPrint.
        /// </summary>
        private Zennetia.ExcelCtrlClass2 _excelCtrl;

        #endregion

        #region コンストラクタ

        public FormIkkatsuShori(IIkkatsuShori ikkatsuShori)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            InitializeComponent();

            _ikkatsuShori = ikkatsuShori;
        }

        #endregion

        #region イベントハンドラ

        private void FormIkkatsuShori_Load(object sender, EventArgs e)
        {
            //起動ログ書き込み
            CommonDbFunc.InsertSosaLog(_ikkatsuShori.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoKaishi, string.Empty, 0);

            //ヘッダレイアウトの splitContainerMain.Panel1 への配置
            var uc = _ikkatsuShori.GetHeaderLayout();
            // The header control fills the upper split panel, while the designer puts the grid in
            // Panel2 below it.
            uc.Parent = splitContainerMain.Panel1;
            uc.Dock = System.Windows.Forms.DockStyle.Fill;

            //ウィンドウタイトル設定
            this.Text = _ikkatsuShori.Title;
            this.TabText = _ikkatsuShori.Title;

            // イベントハンドラ登録(印刷設定のチェック用)
            ToolStripMenuItemPrintIkkatsu.Click -= ToolStripMenuItemPrintIkkatsu_Click;
            // Removing before adding keeps exactly one subscription per item, so a second Load
            // does not make one click run the handler twice.
            ToolStripMenuItemPrintIkkatsu.Click += ToolStripMenuItemPrintIkkatsu_Click;
            ToolStripMenuItemPrintTsudoKakunin.Click -= ToolStripMenuItemPrintTsudoKakunin_Click;
            ToolStripMenuItemPrintTsudoKakunin.Click += ToolStripMenuItemPrintTsudoKakunin_Click;

            //ヘッダフィールド初期値設定
            _ikkatsuShori.InitHeader();

            //明細グリッドビュー初期値設定
            _ikkatsuShori.InitMeisai(this.dataGridViewMain);
        }

        private void FormIkkatsuShori_FormClosed(object sender, FormClosedEventArgs e)
        {
            // A failure to write the end log is shown to the user instead of escaping from
            // FormClosed.
            try
            {
                //終了ログ書き込み
                CommonDbFunc.InsertSosaLog(_ikkatsuShori.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoShuryo, string.Empty,
                    0);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        #endregion

        #region 印刷

        /// <summary>
        /// 印刷準備
        /// </summary>
        public void ReadyPrint()
        {
            if (ToolStripMenuItemPrintIkkatsu.Checked)
            {
                //Excelプロセスを立ち上げたままにしておく
                _excelCtrl = new Zennetia.ExcelCtrlClass2();
            }
        }

        /// <summary>
        /// 印刷
        /// </summary>
        /// <param name="excelPath"></param>
        public void Print(string excelPath)
        {
            // In 一括 mode this relies on ReadyPrint having created _excelCtrl with the same check
            // state.
            if (ToolStripMenuItemPrintIkkatsu.Checked)
            {
                //Excel帳票を開いて印刷
                _excelCtrl.Open(excelPath);
                // Each file is opened, printed and closed in turn, while the shared instance stays
                // up for the next Print until EndPrint.
                _excelCtrl.PrintOut(1);

                //Excel帳票を閉じる
                _excelCtrl.Close(false);
            }
            else
            {
                //Excel帳票を実行
                CommonFuncs.StartUpShell(excelPath);
            }
        }

        /// <summary>
        /// メニュー 一括印刷 > 一括 のクリックイベント
        /// </summary>
        private void ToolStripMenuItemPrintIkkatsu_Click(object sender, EventArgs e)
        {
            // The two items act as a radio pair, so exactly one is checked; the designer starts
            // with 都度確認 checked.
            ToolStripMenuItemPrintIkkatsu.Checked = true;
            ToolStripMenuItemPrintTsudoKakunin.Checked = false;
        }

        /// <summary>
        /// メニュー 一括印刷 > 都度確認 のクリックイベント
        /// </summary>
        private void ToolStripMenuItemPrintTsudoKakunin_Click(object sender, EventArgs e)
        {
            ToolStripMenuItemPrintIkkatsu.Checked = false;
            ToolStripMenuItemPrintTsudoKakunin.Checked = true;
        }

        /// <summary>
        /// 印刷処理終了
        /// </summary>
        public void EndPrint()
        {
            if (ToolStripMenuItemPrintIkkatsu.Checked)
            {
                // The null check makes EndPrint do nothing when ReadyPrint never ran or EndPrint
                // is called twice.
                if (_excelCtrl != null)
                {
                    //Excelプロセスを終了させる
                    _excelCtrl.Quit();
                    // Clearing the field lets the next ReadyPrint start a fresh instance.
                    _excelCtrl = null;
                }
            }
        }

        #endregion
    }
}
