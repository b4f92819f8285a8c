/*
 * Dialog that runs an IErrorCheck model against a grid. On load it places the model's header
 * control in the top panel and then calls InitHeader, InitMeisai and a first CheckError, in that
 * order. The menu items, which F5, F6 and F10 also trigger, run the check, code completion and
 * registration through Execute. Execute reports any exception in a message box instead of letting
 * it escape. Registration closes the dialog with OK only after UpdateDenpyo returns.
 */
using System;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 伝票エラーチェック画面（チェック・コード補完・登録）
    /// </summary>
    public class FormErrorCheck : Form
    {
        private IErrorCheck _model;

        public FormErrorCheck(IErrorCheck model)
        {
            InitializeComponent();

            _model = model;
            // The model receives this back-reference before Load, so it already holds the dialog
            // and its public menu items when the init and check calls run.
            _model.ErrorCheckDlg = this;
        }

        #region イベントハンドラ

        private void FormErrorCheck_Load(object sender, EventArgs e)
        {
            try
            {
                //ヘッダレイアウトの splitContainerMain.Panel1 への配置
                var uc = _model.GetDenpyoHeaderLayout();
                // The header control comes from the model, so the layout of the top panel varies
                // with each model.
                uc.Parent = this.splitContainerMain.Panel1;
                uc.Dock = DockStyle.Fill;

                this.Text = _model.Text;

                _model.InitHeader();
                _model.InitMeisai(this.dataGridViewMain);
                // The first check runs automatically, so results are shown without pressing F5.
                _model.CheckError(this.dataGridViewMain);
            }
            catch (Exception ex)
            {
                // An exception here skips the remaining init steps, but the dialog still opens in
                // whatever state was reached.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        /// <summary>
        /// F5:エラーチェック F6:コード補完 F10:登録
        /// </summary>
        private void FormErrorCheck_KeyDown(object sender, KeyEventArgs e)
        {
            ToolStripMenuItem item = null;
            // KeyData includes modifiers, so for example Shift+F5 matches no case and is left to
            // normal handling.
            switch (e.KeyData)
            {
                case Keys.F5: item = this.ToolStripMenuItemErrorCheck; break;
                case Keys.F6: item = this.ToolStripMenuItemCodeHokan; break;
                case Keys.F10: item = this.ToolStripMenuItemDenpyoToroku; break;
            }
            if (item == null) return;
            e.Handled = true;
            // The keys go through the menu item, so they behave like clicking it, including when
            // the item is disabled; the registration item starts disabled in the designer.
            item.PerformClick();
        }

        private void ToolStripMenuItemErrorCheck_Click(object sender, EventArgs e)
        {
            this.Execute(() => _model.CheckError(this.dataGridViewMain));
        }

        private void ToolStripMenuItemCodeHokan_Click(object sender, EventArgs e)
        {
            this.Execute(() => _model.CodeComplete(this.dataGridViewMain));
        }

        private void ToolStripMenuItemDenpyoToroku_Click(object sender, EventArgs e)
        {
            // Checked here as well, so neither the F10 path nor the menu click can register while
            // the model reports it as not allowed.
            if (!_model.EnableToroku) return;
            this.Execute(() =>
            {
                _model.UpdateDenpyo();
                // DialogResult and Close are inside the wrapped action, so if UpdateDenpyo throws,
                // the dialog stays open and shows the error.
                this.DialogResult = DialogResult.OK;
                this.Close();
            });
        }

        #endregion

        /// <summary>
        /// Every exception is caught and only shown, with its stack trace, so callers cannot tell
        /// whether the action completed.
        /// </summary>
        private void Execute(Action action)
        {
            try
            {
                action();
            }
            catch (Exception ex)
            {
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }

        #region Windows フォーム デザイナーで生成されたコード

        private System.ComponentModel.IContainer components = null;
        private ToolStrip toolStripMain;
        private ToolStripDropDownButton toolStripDropDownButtonSosa;
        public ToolStripMenuItem ToolStripMenuItemErrorCheck;
        public ToolStripMenuItem ToolStripMenuItemCodeHokan;
        public ToolStripMenuItem ToolStripMenuItemDenpyoToroku;
        private SplitContainer splitContainerMain;
        private DataGridView dataGridViewMain;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonSosa = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemErrorCheck = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCodeHokan = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDenpyoToroku = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.dataGridViewMain = new System.Windows.Forms.DataGridView();
            this.toolStripMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).BeginInit();
            this.splitContainerMain.Panel2.SuspendLayout();
            this.splitContainerMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMain)).BeginInit();
            this.SuspendLayout();
            // 
            // toolStripMain
            // 
            this.toolStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripDropDownButtonSosa});
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.TabIndex = 0;
            // 
            // toolStripDropDownButtonSosa
            // 
            this.toolStripDropDownButtonSosa.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonSosa.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemErrorCheck,
            this.ToolStripMenuItemCodeHokan,
            this.ToolStripMenuItemDenpyoToroku});
            this.toolStripDropDownButtonSosa.Name = "toolStripDropDownButtonSosa";
            this.toolStripDropDownButtonSosa.Text = "操作(&S)";
            // 
            // ToolStripMenuItemErrorCheck
            // 
            this.ToolStripMenuItemErrorCheck.Name = "ToolStripMenuItemErrorCheck";
            this.ToolStripMenuItemErrorCheck.Text = "エラーチェック(F5)";
            this.ToolStripMenuItemErrorCheck.Click += new System.EventHandler(this.ToolStripMenuItemErrorCheck_Click);
            // 
            // ToolStripMenuItemCodeHokan
            // 
            this.ToolStripMenuItemCodeHokan.Name = "ToolStripMenuItemCodeHokan";
            this.ToolStripMenuItemCodeHokan.Text = "コード補完(F6)";
            this.ToolStripMenuItemCodeHokan.Click += new System.EventHandler(this.ToolStripMenuItemCodeHokan_Click);
            // 
            // ToolStripMenuItemDenpyoToroku
            // 
            this.ToolStripMenuItemDenpyoToroku.Enabled = false;
            this.ToolStripMenuItemDenpyoToroku.Name = "ToolStripMenuItemDenpyoToroku";
            this.ToolStripMenuItemDenpyoToroku.Text = "登録(F10)";
            this.ToolStripMenuItemDenpyoToroku.Click += new System.EventHandler(this.ToolStripMenuItemDenpyoToroku_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.dataGridViewMain);
            this.splitContainerMain.Size = new System.Drawing.Size(760, 455);
            this.splitContainerMain.SplitterDistance = 120;
            this.splitContainerMain.TabIndex = 1;
            // 
            // dataGridViewMain
            // 
            this.dataGridViewMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMain.Name = "dataGridViewMain";
            this.dataGridViewMain.ReadOnly = true;
            this.dataGridViewMain.RowTemplate.Height = 21;
            this.dataGridViewMain.TabIndex = 0;
            // 
            // FormErrorCheck
            // 
            this.ClientSize = new System.Drawing.Size(760, 480);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.toolStripMain);
            this.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.KeyPreview = true;
            this.MinimizeBox = false;
            this.Name = "FormErrorCheck";
            this.ShowInTaskbar = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Text = "エラーチェック";
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormErrorCheck_KeyDown);
            this.Load += new System.EventHandler(this.FormErrorCheck_Load);
            this.toolStripMain.ResumeLayout(false);
            this.toolStripMain.PerformLayout();
            this.splitContainerMain.Panel2.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.splitContainerMain)).EndInit();
            this.splitContainerMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.dataGridViewMain)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
