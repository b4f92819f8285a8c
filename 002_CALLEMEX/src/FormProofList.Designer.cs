using System.Windows.Forms;

namespace CALLEMEX
{
    partial class FormProofList
    {
        public System.Windows.Forms.ToolStrip toolStripMain;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonSosa;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHyoji;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemCsv;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonHenshu;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonHyoji;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.DataGridView dataGridViewMain;
        public System.Windows.Forms.SaveFileDialog saveFileDialogCsv;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRetsuhaba;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormProofList));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonSosa = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemHyoji = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemCsv = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonHenshu = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripDropDownButtonHyoji = new System.Windows.Forms.ToolStripDropDownButton();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.dataGridViewMain = new System.Windows.Forms.DataGridView();
            this.saveFileDialogCsv = new System.Windows.Forms.SaveFileDialog();
            this.toolStripMenuItemRetsuhaba = new System.Windows.Forms.ToolStripMenuItem();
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
            this.toolStripDropDownButtonSosa,
            this.toolStripDropDownButtonHenshu,
            this.toolStripDropDownButtonHyoji});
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
            this.toolStripDropDownButtonSosa.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonSosa.Image")));
            this.toolStripDropDownButtonSosa.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonSosa.Name = "toolStripDropDownButtonSosa";
            this.toolStripDropDownButtonSosa.Size = new System.Drawing.Size(58, 22);
            this.toolStripDropDownButtonSosa.Text = "操作(&S)";
            // 
            // ToolStripMenuItemHyoji
            // 
            this.ToolStripMenuItemHyoji.Name = "ToolStripMenuItemHyoji";
            this.ToolStripMenuItemHyoji.Size = new System.Drawing.Size(133, 22);
            this.ToolStripMenuItemHyoji.Text = "表示(F10)";
            // 
            // ToolStripMenuItemCsv
            // 
            this.ToolStripMenuItemCsv.Name = "ToolStripMenuItemCsv";
            this.ToolStripMenuItemCsv.Size = new System.Drawing.Size(133, 22);
            this.ToolStripMenuItemCsv.Text = "CSV出力(&C)";
            // 
            // toolStripDropDownButtonHenshu
            // 
            this.toolStripDropDownButtonHenshu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonHenshu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonHenshu.Image")));
            this.toolStripDropDownButtonHenshu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonHenshu.Name = "toolStripDropDownButtonHenshu";
            this.toolStripDropDownButtonHenshu.Size = new System.Drawing.Size(58, 22);
            this.toolStripDropDownButtonHenshu.Text = "編集(&E)";
            // 
            // toolStripDropDownButtonHyoji
            // 
            this.toolStripDropDownButtonHyoji.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonHyoji.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripMenuItemRetsuhaba});
            this.toolStripDropDownButtonHyoji.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonHyoji.Image")));
            this.toolStripDropDownButtonHyoji.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonHyoji.Name = "toolStripDropDownButtonHyoji";
            this.toolStripDropDownButtonHyoji.Size = new System.Drawing.Size(59, 22);
            this.toolStripDropDownButtonHyoji.Text = "表示(&V)";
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
            // toolStripMenuItemRetsuhaba
            // 
            this.toolStripMenuItemRetsuhaba.Name = "toolStripMenuItemRetsuhaba";
            this.toolStripMenuItemRetsuhaba.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemRetsuhaba.Text = "列幅保存";
            // 
            // FormProofList
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 450);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.toolStripMain);
            this.KeyPreview = true;
            this.Name = "FormProofList";
            this.Text = "プルーフリスト出力";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormProofList_FormClosed);
            this.Load += new System.EventHandler(this.FormProofList_Load);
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
