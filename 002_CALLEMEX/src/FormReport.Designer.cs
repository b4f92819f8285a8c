using System.Windows.Forms;

namespace CALLEMEX
{
    partial class FormReport
    {
        public System.Windows.Forms.ToolStrip toolStripMain;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonSosa;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHyoji;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCsv;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.DataGridView dataGridViewMain;
        public System.Windows.Forms.SaveFileDialog saveFileDialogCsv;

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を破棄しない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonSosa = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemHyoji = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCsv = new System.Windows.Forms.ToolStripMenuItem();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.dataGridViewMain = new System.Windows.Forms.DataGridView();
            this.saveFileDialogCsv = new System.Windows.Forms.SaveFileDialog();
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
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Size = new System.Drawing.Size(800, 25);
            this.toolStripMain.TabIndex = 4;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // toolStripDropDownButtonSosa
            // 
            this.toolStripDropDownButtonSosa.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonSosa.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemHyoji,
            this.ToolStripMenuItemCsv});
            this.toolStripDropDownButtonSosa.Name = "toolStripDropDownButtonSosa";
            this.toolStripDropDownButtonSosa.Size = new System.Drawing.Size(58, 22);
            this.toolStripDropDownButtonSosa.Text = "操作(&S)";
            // 
            // ToolStripMenuItemHyoji
            // 
            this.ToolStripMenuItemHyoji.Name = "ToolStripMenuItemHyoji";
            this.ToolStripMenuItemHyoji.Size = new System.Drawing.Size(133, 22);
            this.ToolStripMenuItemHyoji.Text = "表示(F10)";
            this.ToolStripMenuItemHyoji.Click += new System.EventHandler(this.ToolStripMenuItemHyoji_Click);
            // 
            // ToolStripMenuItemCsv
            // 
            this.ToolStripMenuItemCsv.Name = "ToolStripMenuItemCsv";
            this.ToolStripMenuItemCsv.Size = new System.Drawing.Size(133, 22);
            this.ToolStripMenuItemCsv.Text = "CSV出力(&C)";
            this.ToolStripMenuItemCsv.Click += new System.EventHandler(this.ToolStripMenuItemCsv_Click);
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.splitContainerMain.Location = new System.Drawing.Point(0, 25);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.dataGridViewMain);
            this.splitContainerMain.Size = new System.Drawing.Size(800, 425);
            this.splitContainerMain.SplitterDistance = 158;
            this.splitContainerMain.TabIndex = 5;
            // 
            // dataGridViewMain
            // 
            this.dataGridViewMain.AllowUserToAddRows = false;
            this.dataGridViewMain.AllowUserToDeleteRows = false;
            this.dataGridViewMain.AllowUserToResizeRows = false;
            this.dataGridViewMain.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dataGridViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMain.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewMain.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.dataGridViewMain.Name = "dataGridViewMain";
            this.dataGridViewMain.RowTemplate.Height = 21;
            this.dataGridViewMain.Size = new System.Drawing.Size(800, 263);
            this.dataGridViewMain.TabIndex = 21;
            // 
            // saveFileDialogCsv
            // 
            this.saveFileDialogCsv.Filter = "CSVファイル|*.csv|すべてのファイル|*.*";
            this.saveFileDialogCsv.Title = "CSV出力";
            // 
            // FormReport
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.toolStripMain);
            this.KeyPreview = true;
            this.Name = "FormReport";
            this.Text = "帳票出力";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormReport_FormClosed);
            this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.FormReport_KeyDown);
            this.Load += new System.EventHandler(this.FormReport_Load);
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
