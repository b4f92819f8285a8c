/*
 * Hosts a master-maintenance screen as a docking tab whose content and behaviour come from the
 * IMasterNyuryoku given to the constructor. On Load it writes a start log entry, mounts the
 * model's header control in the upper panel, sets the window and tab titles, and has the model
 * initialise the header fields and the detail grid, in that order. FormClosed writes the matching
 * end log entry. F5, F6, F9 and F10 are turned into clicks on the four menu items, so the key and
 * the menu run the same handler.
 */
using System;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// マスタメンテナンスフォーム
    /// </summary>
    public partial class FormMaster : DockContent
    {
        #region マスタメンテナンス固有メンバ

        private IMasterNyuryoku _master;

        #endregion

        #region コンストラクタ

        public FormMaster(IMasterNyuryoku master)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            InitializeComponent();

            // Load and FormClosed both call into _master, so it must be non-null by the time the
            // form is shown.
            _master = master;
        }

        #endregion

        #region イベントハンドラ

        private void FormMaster_Load(object sender, EventArgs e)
        {
            try
            {
                //起動ログ書き込み
                CommonDbFunc.InsertSosaLog(_master.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoKaishi, string.Empty, 0);

                //ヘッダレイアウトの splitContainerMain.Panel1 への配置
                var uc = _master.GetMasterHeaderLayout();
                // Setting Parent puts the header control into Panel1, and Dock Fill makes it take
                // the whole upper pane.
                uc.Parent = splitContainerMain.Panel1;
                uc.Dock = System.Windows.Forms.DockStyle.Fill;

                //ウィンドウタイトル設定
                this.Text = _master.Title;
                // TabText is the caption on the docking tab, which is kept separately from the
                // window Text.
                this.TabText = _master.Title;

                //ヘッダフィールド初期値設定
                _master.InitHeader();

                //明細グリッドビュー初期値設定
                _master.InitMeisai(this.dataGridViewMain);
            }
            catch (Exception ex)
            {
                // The steps run in order, so an exception stops the remaining ones; for example a
                // header failure leaves the grid uninitialised while the form still opens.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormMaster_FormClosed(object sender, FormClosedEventArgs e)
        {
            try
            {
                //終了ログ書き込み
                CommonDbFunc.InsertSosaLog(_master.GetKinoCd(), CommonDbFunc.EnumSosaKb.KinoShuryo, string.Empty, 0);
            }
            catch (Exception ex)
            {
                // The form is already closed at this point, so a failed end log is only reported.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        private void FormMaster_FormClosing(object sender, FormClosingEventArgs e)
        {
            //dataGridViewMainのValidationイベントを発生させないようにする
            this.dataGridViewMain.CausesValidation = false;
        }

        /// <summary>
        /// F5:検索 F6:新規 F9:エラーチェック F10:登録（各メニューの処理はマスタモデルが登録する）
        /// </summary>
        private void FormMaster_KeyDown(object sender, KeyEventArgs e)
        {
            ToolStripMenuItem item = null;
            // KeyData includes modifier keys, so Shift+F5 or Ctrl+F10 matches no case and is
            // ignored here.
            switch (e.KeyData)
            {
                case Keys.F5: item = this.ToolStripMenuItemKensaku; break;
                case Keys.F6: item = this.ToolStripMenuItemShinki; break;
                case Keys.F9: item = this.ToolStripMenuItemErrorCheck; break;
                case Keys.F10: item = this.ToolStripMenuItemToroku; break;
            }
            // Other keys are left unhandled and reach the focused control as usual.
            if (item == null) return;
            // Marking the key handled before the click keeps the focused control from also
            // processing it.
            e.Handled = true;
            item.PerformClick();
        }

        #endregion
    }
}
