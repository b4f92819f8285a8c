/*
 * Hosts a proof-list screen: IProofList supplies the header control, title, function code, grid
 * setup and data-fetch method. The form wires its menus to shared FormReport helpers for display
 * and CSV export. Column widths are stored under the function code, login user id and "proof".
 * They are applied on Load and saved from the 列幅保存 menu. Start and end of use are written to the
 * operation log.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// プルーフリスト出力フォーム
    /// </summary>
    public partial class FormProofList : DockContent
    {
        #region プロパティ

        public FormCallemexMain CallemexMainDlg { get; set; }

        #endregion

        #region プルーフリスト出力固有メンバ

        private IProofList _ploofList;

        #endregion

        #region コンストラクタ

        public FormProofList(IProofList ploofList)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            InitializeComponent();

            _ploofList = ploofList;
            // GetData is passed as a method, so FormReport decides when to fetch, and this.Text is
            // read at click time, after Load has replaced it.
            this.ToolStripMenuItemHyoji.Click += (s, e) => FormReport.Hyoji(this.dataGridViewMain, _ploofList.GetData, _ploofList.GetKinoCd(), this.Text);
            this.ToolStripMenuItemCsv.Click += (s, e) => FormReport.WriteCsv(this.dataGridViewMain, this.saveFileDialogCsv, _ploofList.Title);
            this.toolStripMenuItemRetsuhaba.Click += ToolStripMenuItemRetsuhaba_Click;
            // The designer sets KeyPreview, so the form sees F10 before the focused control does.
            this.KeyDown += FormProofList_KeyDown;
        }

        #endregion

        #region イベントハンドラ

        private void FormProofList_Load(object sender, EventArgs e)
        {
            //起動ログ書き込み
            CommonDbFunc.InsertSosaLog(_ploofList.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoKaishi, string.Empty, 0);

            //ヘッダレイアウトの splitContainerMain.Panel1 への配置
            var uc = _ploofList.GetHeaderLayout();
            uc.Parent = splitContainerMain.Panel1;
            uc.Dock = System.Windows.Forms.DockStyle.Fill;

            //ウィンドウタイトル設定
            this.Text = _ploofList.Title;
            // Widths are applied last, after InitMeisai has prepared the grid they are matched
            // against.
            this.TabText = _ploofList.Title;

            //ヘッダフィールド初期値設定
            _ploofList.InitHeader();

            //明細グリッドビュー初期値設定
            _ploofList.InitMeisai(this.dataGridViewMain);
            //列幅の読込
            CommonFuncs.ApplyGridRetsuhaba(this.dataGridViewMain, CommonFuncs.LoadGridRetsuhaba(_ploofList.GetKinoCd(), CommonInfo.GetInstance().LoginUserId, "proof"));
        }

        private void FormProofList_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F10)
            {
                e.Handled = true;
                // Runs the same display handler as the menu, and Handled stops the key from being
                // processed further.
                this.ToolStripMenuItemHyoji.PerformClick();
            }
        }

        /// <summary>
        /// 列幅を記録します
        /// </summary>
        private void ToolStripMenuItemRetsuhaba_Click(object sender, EventArgs e)
        {
            try
            {
                // Reads the grid's current widths and stores them under the same key that Load
                // reads, with any error shown in a message box.
                CommonFuncs.SaveGridRetsuhaba(CommonFuncs.GetGridRetsuhaba(_ploofList.GetKinoCd(), CommonInfo.GetInstance().LoginUserId, "proof", this.dataGridViewMain));
                MessageBox.Show("列幅を記録しました。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Information);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormProofList_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                //終了ログ書き込み
                CommonDbFunc.InsertSosaLog(_ploofList.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoShuryo, string.Empty,
                    0);
            }
            catch(Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK,
                    MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
