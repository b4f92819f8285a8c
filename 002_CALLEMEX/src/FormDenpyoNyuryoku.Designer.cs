using System.Windows.Forms;

namespace CALLEMEX
{
    partial class FormDenpyoNyuryoku
    {
        /// <summary>
        /// 必要なデザイナ変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナで生成されたコード

        /// <summary>
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディタで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormDenpyoNyuryoku));
            this.toolStripMain = new System.Windows.Forms.ToolStrip();
            this.toolStripDropDownButtonSosa = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemShinki = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemDenpyoKensaku = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemToroku = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemSakujo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemInsatsu = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemFukusha = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemShonin = new System.Windows.Forms.ToolStripMenuItem();            
            this.ToolStripMenuItemShoninTorikeshi = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemErrorCheck = new System.Windows.Forms.ToolStripMenuItem();            
            this.ToolStripMenuItemJuchuTenki = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonHenshu = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemSansho = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemHenshuKaishi = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemInsertRow = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripDropDownButtonHyoji = new System.Windows.Forms.ToolStripDropDownButton();
            this.ToolStripMenuItemHyojiMaeDenpyo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemHyojiAtoDenpyo = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemIdoKijun = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemIdoKijunRiyoshaID = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemIdoKijunTorihikisakiCd = new System.Windows.Forms.ToolStripMenuItem();
            this.toolStripMenuItemRetsuhaba = new ToolStripMenuItem();
            this.splitContainerMain = new System.Windows.Forms.SplitContainer();
            this.dataGridViewMain = new System.Windows.Forms.DataGridView();
            this.ToolStripMenuItemKanrenHozon = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItemKanrenYobidashi = new System.Windows.Forms.ToolStripMenuItem();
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
            this.toolStripMain.Size = new System.Drawing.Size(980, 25);
            this.toolStripMain.TabIndex = 3;
            this.toolStripMain.Text = "toolStrip1";
            // 
            // toolStripDropDownButtonSosa
            // 
            this.toolStripDropDownButtonSosa.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonSosa.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemShinki,
            this.ToolStripMenuItemDenpyoKensaku,
            this.ToolStripMenuItemToroku,
            this.ToolStripMenuItemSakujo,
            this.ToolStripMenuItemInsatsu,
            this.ToolStripMenuItemFukusha,
            this.ToolStripMenuItemShonin,
            this.ToolStripMenuItemShoninTorikeshi,
            this.ToolStripMenuItemErrorCheck,
            this.ToolStripMenuItemJuchuTenki,
            this.ToolStripMenuItemKanrenHozon,
            this.ToolStripMenuItemKanrenYobidashi});
            this.toolStripDropDownButtonSosa.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonSosa.Image")));
            this.toolStripDropDownButtonSosa.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonSosa.Name = "toolStripDropDownButtonSosa";
            this.toolStripDropDownButtonSosa.Size = new System.Drawing.Size(58, 22);
            this.toolStripDropDownButtonSosa.Text = "操作(&S)";
            // 
            // ToolStripMenuItemShinki
            // 
            this.ToolStripMenuItemShinki.Name = "ToolStripMenuItemShinki";
            this.ToolStripMenuItemShinki.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemShinki.Text = "新規作成(&N)";
            // 
            // ToolStripMenuItemDenpyoKensaku
            // 
            this.ToolStripMenuItemDenpyoKensaku.Name = "ToolStripMenuItemDenpyoKensaku";
            this.ToolStripMenuItemDenpyoKensaku.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemDenpyoKensaku.Text = "伝票検索(&F)";
            // 
            // ToolStripMenuItemToroku
            // 
            this.ToolStripMenuItemToroku.Name = "ToolStripMenuItemToroku";
            this.ToolStripMenuItemToroku.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemToroku.Text = "登録(F10)";
            // 
            // ToolStripMenuItemSakujo
            // 
            this.ToolStripMenuItemSakujo.Name = "ToolStripMenuItemSakujo";
            this.ToolStripMenuItemSakujo.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemSakujo.Text = "削除(&D)";
            // 
            // ToolStripMenuItemInsatsu
            // 
            this.ToolStripMenuItemInsatsu.Name = "ToolStripMenuItemInsatsu";
            this.ToolStripMenuItemInsatsu.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemInsatsu.Text = "印刷(&P)";
            // 
            // ToolStripMenuItemFukusha
            // 
            this.ToolStripMenuItemFukusha.Name = "ToolStripMenuItemFukusha";
            this.ToolStripMenuItemFukusha.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemFukusha.Text = "複写(&C)";
            // 
            // ToolStripMenuItemShonin
            // 
            this.ToolStripMenuItemShonin.Name = "ToolStripMenuItemShonin";
            this.ToolStripMenuItemShonin.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemShonin.Text = "承認(&A)";
            // 
            // toolStripMenuItemShoninTorikeshi
            // 
            this.ToolStripMenuItemShoninTorikeshi.Name = "ToolStripMenuItemShoninTorikeshi";
            this.ToolStripMenuItemShoninTorikeshi.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemShoninTorikeshi.Text = "承認取消(&B)";
            // 
            // ToolStripMenuItemErrorCheck
            // 
            this.ToolStripMenuItemErrorCheck.Name = "ToolStripMenuItemErrorCheck";
            this.ToolStripMenuItemErrorCheck.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemErrorCheck.Text = "エラーチェック(&E)";
            // 
            // ToolStripMenuItemJuchuTenki
            // 
            this.ToolStripMenuItemJuchuTenki.Name = "ToolStripMenuItemJuchuTenki";
            this.ToolStripMenuItemJuchuTenki.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemJuchuTenki.Text = "受注伝票へ転記";
            // 
            // toolStripDropDownButtonHenshu
            // 
            this.toolStripDropDownButtonHenshu.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonHenshu.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemSansho,
            this.ToolStripMenuItemHenshuKaishi,
            this.ToolStripMenuItemInsertRow});
            this.toolStripDropDownButtonHenshu.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonHenshu.Image")));
            this.toolStripDropDownButtonHenshu.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonHenshu.Name = "toolStripDropDownButtonHenshu";
            this.toolStripDropDownButtonHenshu.Size = new System.Drawing.Size(58, 22);
            this.toolStripDropDownButtonHenshu.Text = "編集(&E)";
            // 
            // ToolStripMenuItemSansho
            // 
            this.ToolStripMenuItemSansho.Name = "ToolStripMenuItemSansho";
            this.ToolStripMenuItemSansho.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemSansho.Text = "参照のみ(&R)";
            // 
            // ToolStripMenuItemHenshuKaishi
            // 
            this.ToolStripMenuItemHenshuKaishi.Name = "ToolStripMenuItemHenshuKaishi";
            this.ToolStripMenuItemHenshuKaishi.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemHenshuKaishi.Text = "編集開始(&E)";
            // 
            // ToolStripMenuItemInsertRow
            // 
            this.ToolStripMenuItemInsertRow.Name = "ToolStripMenuItemInsertRow";
            this.ToolStripMenuItemInsertRow.Size = new System.Drawing.Size(136, 22);
            this.ToolStripMenuItemInsertRow.Text = "行挿入(&D)";
            // 
            // toolStripDropDownButtonHyoji
            // 
            this.toolStripDropDownButtonHyoji.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.toolStripDropDownButtonHyoji.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemHyojiMaeDenpyo,
            this.ToolStripMenuItemHyojiAtoDenpyo,
            this.ToolStripMenuItemIdoKijun,
            this.toolStripMenuItemRetsuhaba});
            this.toolStripDropDownButtonHyoji.Image = ((System.Drawing.Image)(resources.GetObject("toolStripDropDownButtonHyoji.Image")));
            this.toolStripDropDownButtonHyoji.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripDropDownButtonHyoji.Name = "toolStripDropDownButtonHyoji";
            this.toolStripDropDownButtonHyoji.Size = new System.Drawing.Size(59, 22);
            this.toolStripDropDownButtonHyoji.Text = "表示(&V)";
            // 
            // ToolStripMenuItemHyojiMaeDenpyo
            // 
            this.ToolStripMenuItemHyojiMaeDenpyo.Name = "ToolStripMenuItemHyojiMaeDenpyo";
            this.ToolStripMenuItemHyojiMaeDenpyo.Size = new System.Drawing.Size(173, 22);
            this.ToolStripMenuItemHyojiMaeDenpyo.Text = "前の伝票を表示(F6)";
            // 
            // ToolStripMenuItemHyojiAtoDenpyo
            // 
            this.ToolStripMenuItemHyojiAtoDenpyo.Name = "ToolStripMenuItemHyojiAtoDenpyo";
            this.ToolStripMenuItemHyojiAtoDenpyo.Size = new System.Drawing.Size(173, 22);
            this.ToolStripMenuItemHyojiAtoDenpyo.Text = "後の伝票を表示(F7)";
            // 
            // ToolStripMenuItemIdoKijun
            // 
            this.ToolStripMenuItemIdoKijun.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.ToolStripMenuItemIdoKijunRiyoshaID,
            this.ToolStripMenuItemIdoKijunTorihikisakiCd});
            this.ToolStripMenuItemIdoKijun.Name = "ToolStripMenuItemIdoKijun";
            this.ToolStripMenuItemIdoKijun.Size = new System.Drawing.Size(173, 22);
            this.ToolStripMenuItemIdoKijun.Text = "移動基準";
            // 
            // ToolStripMenuItemIdoKijunRiyoshaID
            // 
            this.ToolStripMenuItemIdoKijunRiyoshaID.Checked = true;
            this.ToolStripMenuItemIdoKijunRiyoshaID.CheckOnClick = true;
            this.ToolStripMenuItemIdoKijunRiyoshaID.CheckState = System.Windows.Forms.CheckState.Checked;
            this.ToolStripMenuItemIdoKijunRiyoshaID.Name = "ToolStripMenuItemIdoKijunRiyoshaID";
            this.ToolStripMenuItemIdoKijunRiyoshaID.Size = new System.Drawing.Size(125, 22);
            this.ToolStripMenuItemIdoKijunRiyoshaID.Text = "利用者ID";
            // 
            // ToolStripMenuItemIdoKijunTorihikisakiCd
            // 
            this.ToolStripMenuItemIdoKijunTorihikisakiCd.CheckOnClick = true;
            this.ToolStripMenuItemIdoKijunTorihikisakiCd.Name = "ToolStripMenuItemIdoKijunTorihikisakiCd";
            this.ToolStripMenuItemIdoKijunTorihikisakiCd.Size = new System.Drawing.Size(125, 22);
            this.ToolStripMenuItemIdoKijunTorihikisakiCd.Text = "取引先CD";
            // 
            // toolStripMenuItemRetsuhaba
            // 
            this.toolStripMenuItemRetsuhaba.Name = "toolStripMenuItemRetsuhaba";
            this.toolStripMenuItemRetsuhaba.Size = new System.Drawing.Size(173, 22);
            this.toolStripMenuItemRetsuhaba.Text = "列幅保存";
            // 
            // splitContainerMain
            // 
            this.splitContainerMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainerMain.Location = new System.Drawing.Point(0, 25);
            this.splitContainerMain.Name = "splitContainerMain";
            this.splitContainerMain.Orientation = System.Windows.Forms.Orientation.Horizontal;
            this.splitContainerMain.Panel1MinSize = 50;
            // 
            // splitContainerMain.Panel2
            // 
            this.splitContainerMain.Panel2.Controls.Add(this.dataGridViewMain);
            this.splitContainerMain.Size = new System.Drawing.Size(980, 432);
            this.splitContainerMain.SplitterDistance = 160;
            this.splitContainerMain.TabIndex = 4;
            // 
            // dataGridViewMain
            // 
            this.dataGridViewMain.AllowUserToAddRows = false;
            this.dataGridViewMain.AllowUserToDeleteRows = false;
            this.dataGridViewMain.AllowUserToResizeRows = false;
            this.dataGridViewMain.ColumnHeadersHeight = 35;
            this.dataGridViewMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dataGridViewMain.Location = new System.Drawing.Point(0, 0);
            this.dataGridViewMain.Margin = new System.Windows.Forms.Padding(4);
            this.dataGridViewMain.Name = "dataGridViewMain";
            this.dataGridViewMain.RowHeadersWidth = 50;
            this.dataGridViewMain.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.dataGridViewMain.RowTemplate.Height = 35;
            this.dataGridViewMain.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.CellSelect;
            this.dataGridViewMain.Size = new System.Drawing.Size(980, 268);
            this.dataGridViewMain.TabIndex = 33;
            // 
            // ToolStripMenuItemKanrenHozon
            // 
            this.ToolStripMenuItemKanrenHozon.Name = "ToolStripMenuItemKanrenHozon";
            this.ToolStripMenuItemKanrenHozon.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemKanrenHozon.Text = "関連ファイル保存";
            // 
            // ToolStripMenuItemKanrenYobidashi
            // 
            this.ToolStripMenuItemKanrenYobidashi.Name = "ToolStripMenuItemKanrenYobidashi";
            this.ToolStripMenuItemKanrenYobidashi.Size = new System.Drawing.Size(180, 22);
            this.ToolStripMenuItemKanrenYobidashi.Text = "関連ファイル呼出し";
            // 
            // FormDenpyoNyuryoku
            // 
            this.ClientSize = new System.Drawing.Size(980, 457);
            this.Controls.Add(this.splitContainerMain);
            this.Controls.Add(this.toolStripMain);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.KeyPreview = true;
            this.Name = "FormDenpyoNyuryoku";
            this.TabText = "伝票入力";
            this.Text = "伝票入力";
            this.FormClosing += new FormClosingEventHandler(FormDenpyoNyuryoku_FormClosing);
            this.FormClosed += new FormClosedEventHandler(FormDenpyoNyuryoku_FormClosed);
            this.Load += new System.EventHandler(this.FormDenpyoNyuryoku_Load);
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

        private System.Windows.Forms.DataGridView dataGridViewMain;
        public System.Windows.Forms.ToolStrip toolStripMain;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonSosa;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemShinki;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemDenpyoKensaku;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemToroku;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSakujo;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemInsatsu;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemFukusha;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemShonin;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemErrorCheck;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemJuchuTenki;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonHenshu;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemSansho;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHenshuKaishi;
        public System.Windows.Forms.ToolStripDropDownButton toolStripDropDownButtonHyoji;
        public System.Windows.Forms.SplitContainer splitContainerMain;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemShoninTorikeshi;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHyojiMaeDenpyo;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemHyojiAtoDenpyo;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemIdoKijun;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemIdoKijunRiyoshaID;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemIdoKijunTorihikisakiCd;
        public System.Windows.Forms.ToolStripMenuItem ToolStripMenuItemInsertRow;
        public ToolStripMenuItem toolStripMenuItemRetsuhaba;
        public ToolStripMenuItem ToolStripMenuItemKanrenHozon;
        public ToolStripMenuItem ToolStripMenuItemKanrenYobidashi;
    }
}
