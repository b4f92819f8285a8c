using System.Windows.Forms;

namespace CALLEMEX
{
    partial class FormIkkatsuShori
    {
        public System.Windows.Forms.ToolStrip toolStripMain;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonSosa;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHyoji;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemShori;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonHenshu;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonHyoji;
        private System.Windows.Forms.SplitContainer splitContainerMain;
        private System.Windows.Forms.DataGridView dataGridViewMain;
        public ToolStripMenuItem ToolStripMenuItemTorikeshiHyoji;
        public ToolStripMenuItem ToolStripMenuItemTorikeshi;
        public ToolStripMenuItem ToolStripMenuItemAllSelect;
        public ToolStripMenuItem ToolStripMenuItemClearSelected;
        public ToolStripMenuItem ToolStripMenuItemIkkatsuInsatsu;
        public ToolStripMenuItem ToolStripMenuItemPrintTsudoKakunin;
        public ToolStripMenuItem ToolStripMenuItemPrintIkkatsu;
        public ToolStripMenuItem ToolStripMenuItemShoninHyoji;
        public ToolStripMenuItem ToolStripMenuItemShonin;
        public ToolStripMenuItem ToolStripMenuItemShoninTorikeshiHyoji;
        public ToolStripMenuItem ToolStripMenuItemShoninTorikeshi;
        public System.Windows.Forms.ToolStripMenuItem toolStripMenuItemRetsuhaba;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonConfig;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormIkkatsuShori));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonSosa = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemHyoji = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemShori = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemTorikeshiHyoji = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemTorikeshi = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemShoninHyoji = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemShonin = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemShoninTorikeshiHyoji = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemShoninTorikeshi = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonHenshu = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemAllSelect = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemClearSelected = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonHyoji = new System.Windows.Forms.ToolStripDropDownButton();
            this.toolStripMenuItemRetsuhaba = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonConfig = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemIkkatsuInsatsu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemPrintTsudoKakunin = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemPrintIkkatsu = new System.Windows.Forms.ToolStripMenuItem();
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
            this.toolStripDropDownButtonSosa,
            this.toolStripDropDownButtonHenshu,
            this.toolStripDropDownButtonHyoji,
            this.toolStripDropDownButtonConfig});
            this.toolStripMain.Location = new System.Drawing.Point(0, 0);
            this.toolStripMain.Name = "toolStripMain";
            this.toolStripMain.Padding = new System.Windows.Forms.Padding(0, 0, 2, 0);
            this.toolStripMain.Size = new System.Drawing.Size(1333, 25);
            this.toolStripMain.TabIndex = 4;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // toolStripDropDownButtonSosa
            // 
            this.toolStripDropDownButtonSosa.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonSosa.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemHyoji,
            this.ToolStripMenuItemShori,
            this.ToolStripMenuItemTorikeshiHyoji,
            this.ToolStripMenuItemTorikeshi,
            this.ToolStripMenuItemShoninHyoji,
            this.ToolStripMenuItemShonin,
            this.ToolStripMenuItemShoninTorikeshiHyoji,
            this.ToolStripMenuItemShoninTorikeshi});
            this.toolStripDropDownButtonSosa.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonSosa.Image")));
            this.toolStripDropDownButtonSosa.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonSosa.Name = "toolStripDropDownButtonSosa";
            this.toolStripDropDownButtonSosa.Size = new System.Drawing.Size(58, 22);
            this.toolStripDropDownButtonSosa.Text = "操作(&S)";
            // 
            // ToolStripMenuItemHyoji
            // 
            this.ToolStripMenuItemHyoji.Name = "ToolStripMenuItemHyoji";
            this.ToolStripMenuItemHyoji.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemHyoji.Text = "一括処理対象を表示";
            // 
            // ToolStripMenuItemShori
            // 
            this.ToolStripMenuItemShori.Name = "ToolStripMenuItemShori";
            this.ToolStripMenuItemShori.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemShori.Text = "一括処理を実行";
            // 
            // ToolStripMenuItemTorikeshiHyoji
            // 
            this.ToolStripMenuItemTorikeshiHyoji.Name = "ToolStripMenuItemTorikeshiHyoji";
            this.ToolStripMenuItemTorikeshiHyoji.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemTorikeshiHyoji.Text = "取消対象を表示";
            // 
            // ToolStripMenuItemTorikeshi
            // 
            this.ToolStripMenuItemTorikeshi.Name = "ToolStripMenuItemTorikeshi";
            this.ToolStripMenuItemTorikeshi.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemTorikeshi.Text = "取消を実行";
            // 
            // ToolStripMenuItemShoninHyoji
            // 
            this.ToolStripMenuItemShoninHyoji.Name = "ToolStripMenuItemShoninHyoji";
            this.ToolStripMenuItemShoninHyoji.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemShoninHyoji.Text = "承認対象を表示";
            // 
            // ToolStripMenuItemShonin
            // 
            this.ToolStripMenuItemShonin.Name = "ToolStripMenuItemShonin";
            this.ToolStripMenuItemShonin.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemShonin.Text = "承認";
            // 
            // ToolStripMenuItemShoninTorikeshiHyoji
            // 
            this.ToolStripMenuItemShoninTorikeshiHyoji.Name = "ToolStripMenuItemShoninTorikeshiHyoji";
            this.ToolStripMenuItemShoninTorikeshiHyoji.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemShoninTorikeshiHyoji.Text = "承認取消対象を表示";
            // 
            // ToolStripMenuItemShoninTorikeshi
            // 
            this.ToolStripMenuItemShoninTorikeshi.Name = "ToolStripMenuItemShoninTorikeshi";
            this.ToolStripMenuItemShoninTorikeshi.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemShoninTorikeshi.Text = "承認取消";
            // 
            // toolStripDropDownButtonHenshu
            // 
            this.toolStripDropDownButtonHenshu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonHenshu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemAllSelect,
            this.ToolStripMenuItemClearSelected});
            this.toolStripDropDownButtonHenshu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonHenshu.Image")));
            this.toolStripDropDownButtonHenshu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonHenshu.Name = "toolStripDropDownButtonHenshu";
            this.toolStripDropDownButtonHenshu.Size = new System.Drawing.Size(58, 22);
            this.toolStripDropDownButtonHenshu.Text = "編集(&E)";
            // 
            // ToolStripMenuItemAllSelect
            // 
            this.ToolStripMenuItemAllSelect.Name = "ToolStripMenuItemAllSelect";
            this.ToolStripMenuItemAllSelect.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemAllSelect.Text = "全て選択";
            // 
            // ToolStripMenuItemClearSelected
            // 
            this.ToolStripMenuItemClearSelected.Name = "ToolStripMenuItemClearSelected";
            this.ToolStripMenuItemClearSelected.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemClearSelected.Text = "選択解除";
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
            // toolStripMenuItemRetsuhaba
            // 
            this.toolStripMenuItemRetsuhaba.Name = "toolStripMenuItemRetsuhaba";
            this.toolStripMenuItemRetsuhaba.Size = new System.Drawing.Size(180, 22);
            this.toolStripMenuItemRetsuhaba.Text = "列幅保存";
            // 
            // toolStripDropDownButtonConfig
            // 
            this.toolStripDropDownButtonConfig.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonConfig.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemIkkatsuInsatsu});
            this.toolStripDropDownButtonConfig.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonConfig.Image")));
            this.toolStripDropDownButtonConfig.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonConfig.Name = "toolStripDropDownButtonConfig";
            this.toolStripDropDownButtonConfig.Size = new System.Drawing.Size(59, 22);
            this.toolStripDropDownButtonConfig.Text = "設定(&C)";
            // 
            // ToolStripMenuItemIkkatsuInsatsu
            // 
            this.ToolStripMenuItemIkkatsuInsatsu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemPrintTsudoKakunin,
            this.ToolStripMenuItemPrintIkkatsu});
            this.ToolStripMenuItemIkkatsuInsatsu.Name = "ToolStripMenuItemIkkatsuInsatsu";
            this.ToolStripMenuItemIkkatsuInsatsu.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemIkkatsuInsatsu.Text = "一括印刷";
            // 
            // ToolStripMenuItemPrintTsudoKakunin
            // 
            this.ToolStripMenuItemPrintTsudoKakunin.Checked = true;
            this.ToolStripMenuItemPrintTsudoKakunin.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolStripMenuItemPrintTsudoKakunin.Name = "ToolStripMenuItemPrintTsudoKakunin";
            this.ToolStripMenuItemPrintTsudoKakunin.Size = new System.Drawing.Size(122, 22);
            this.ToolStripMenuItemPrintTsudoKakunin.Text = "都度確認";
            // 
            // ToolStripMenuItemPrintIkkatsu
            // 
            this.ToolStripMenuItemPrintIkkatsu.Name = "ToolStripMenuItemPrintIkkatsu";
            this.ToolStripMenuItemPrintIkkatsu.Size = new System.Drawing.Size(122, 22);
            this.ToolStripMenuItemPrintIkkatsu.Text = "一括";
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Font = new System.Drawing.Font("Meiryo UI", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.splitContainerMain.Location = new System.Drawing.Point(0, 25);
            this.splitContainerMain.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.dataGridViewMain);
            this.splitContainerMain.Size = new System.Drawing.Size(1333, 650);
            this.splitContainerMain.SplitterDistance = 238;
            this.splitContainerMain.SplitterWidth = 6;
            this.splitContainerMain.TabIndex = 5;
            // 
            // dataGridViewMain
            // 
            this.dataGridViewMain.AllowUserToAddRows = false;
            this.dataGridViewMain.AllowUserToDeleteRows = false;
            this.dataGridViewMain.AllowUserToResizeRows = false;
            this.dataGridViewMain.ColumnHeadersHeight = 35;
            this.dataGridViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMain.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewMain.Margin = new System.Windows.Forms.Padding(7, 6, 7, 6);
            this.dataGridViewMain.Name = "dataGridViewMain";
            this.dataGridViewMain.RowHeadersWidth = 50;
            this.dataGridViewMain.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewMain.RowTemplate.Height = 35;
            this.dataGridViewMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewMain.Size = new System.Drawing.Size(1333, 406);
            this.dataGridViewMain.TabIndex = 34;
            // 
            // FormIkkatsuShori
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(10F, 18F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1333, 675);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.toolStripMain);
            this.KeyPreview = true;
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "FormIkkatsuShori";
            this.Text = "一括処理";
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormIkkatsuShori_FormClosed);
            this.Load += new System.EventHandler(this.FormIkkatsuShori_Load);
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
