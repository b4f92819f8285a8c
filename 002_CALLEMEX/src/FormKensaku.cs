/*
 * Dockable search panel built around an IKensaku model. Load places the model's header control,
 * sets up the grid, and then initializes the header and runs the first search. F5 or the toolbar
 * button searches again. Double-click, Enter or the Decide button takes the selected row from the
 * model, hands it to KetteiFunc and hides the panel. Assigning a non-null KetteiFunc after load
 * reinitializes the header and searches again, so a reused panel starts from the conditions of its
 * new caller.
 */
using System;
using System.Data;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// 検索画面（メイン画面が検索モデルごとに1つ作り、セッション中使い回す）
    /// </summary>
    public partial class FormKensaku : DockContent
    {
        /// <summary>
        /// 決定時に選択行を受け取るデリゲート
        /// </summary>
        /// <param name="ds">選択行（1行のテーブルを持つデータセット）</param>
        public delegate void KetteiFuncDelegate(DataSet ds);

        #region プロパティ

        /// <summary> 検索モデル </summary>
        public IKensaku Model { get; private set; }

        /// <summary>
        /// Backing field for KetteiFunc; when it is null, a decision only hides the panel.
        /// </summary>
        private KetteiFuncDelegate _ketteiFunc;

        /// <summary>
        /// 決定時の戻り先。呼出し元が設定するたびに、呼出し元がモデルに渡した条件でヘッダを初期化して検索し直す
        /// </summary>
        public KetteiFuncDelegate KetteiFunc
        {
            get { return this._ketteiFunc; }
            set
            {
                this._ketteiFunc = value;
                // Before Load the header control is not yet placed, so the first search is left to
                // Load; assigning null never triggers a search.
                if (value != null && this._loaded) this.InitKensaku();
            }
        }

        #endregion

        /// <summary>
        /// Set at the end of Load; it keeps KetteiFunc from searching before the header and grid
        /// exist.
        /// </summary>
        private bool _loaded;

        #region コンストラクタ

        public FormKensaku(IKensaku model)
        {
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            InitializeComponent();

            this.Model = model;
            this.Text = model.Text;
            this.TabText = model.Text;
        }

        #endregion

        #region イベントハンドラ

        private void FormKensaku_Load(object sender, EventArgs e)
        {
            //ヘッダレイアウトの splitContainerMain.Panel1 への配置
            var uc = this.Model.GetDenpyoHeaderLayout();
            uc.Parent = this.splitContainerMain.Panel1;
            uc.Dock = DockStyle.Fill;

            //明細グリッドビュー初期値設定
            this.Model.InitMeisai(this.dataGridViewMain);

            // Set before the first search, so any KetteiFunc assigned later triggers its own
            // reinitialization.
            this._loaded = true;
            this.InitKensaku();
        }

        private void FormKensaku_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.F5)
            {
                e.Handled = true;
                this.Kensaku();
            }
        }

        private void ToolStripButtonKensaku_Click(object sender, EventArgs e)
        {
            this.Kensaku();
        }

        private void ToolStripButtonKettei_Click(object sender, EventArgs e)
        {
            this.Kettei();
        }

        private void DataGridViewMain_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // A double-click on the column header gives RowIndex -1 and does not decide anything.
            if (e.RowIndex < 0) return;
            this.Kettei();
        }

        private void DataGridViewMain_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                e.Handled = true;
                // Marking the key handled and suppressing the key press keeps Enter from being
                // processed further by the grid after the decision.
                e.SuppressKeyPress = true;
                this.Kettei();
            }
        }

        #endregion

        #region メソッド

        /// <summary>
        /// ヘッダ初期化と検索
        /// </summary>
        private void InitKensaku()
        {
            try
            {
                this.Model.InitHeader();
                this.Model.SearchDisplay(this.dataGridViewMain);
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 検索
        /// </summary>
        private void Kensaku()
        {
            try
            {
                this.Model.SearchDisplay(this.dataGridViewMain);
                // Focus moves to the grid so that Enter can decide a row right after a search.
                this.dataGridViewMain.Focus();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// 決定：選択行を呼出し元へ渡して画面を隠す
        /// </summary>
        private void Kettei()
        {
            try
            {
                DataSet ds = this.Model.GetSelectedItem(this.dataGridViewMain);
                // Null from the model means no row is chosen, so nothing is passed and the panel
                // stays open.
                if (ds == null) return;
                // The callback runs before the panel is hidden, so if it throws, the panel stays
                // visible and shows the error.
                this.KetteiFunc?.Invoke(ds);
                // Only a panel that is shown is hidden; one already hidden or not placed in a dock
                // panel keeps its state.
                if (this.DockState != DockState.Unknown && this.DockState != DockState.Hidden)
                {
                    this.DockState = DockState.Hidden;
                    // 隠した検索画面にフォーカスが残らないよう、呼出し元の画面へ戻す
                    (this.DockPanel.ActiveDocument as Form)?.ActiveControl?.Focus();
                }
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #endregion
    }
}
