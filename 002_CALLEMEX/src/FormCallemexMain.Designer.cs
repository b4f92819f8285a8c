using System;

namespace CALLEMEX
{
    partial class FormCallemexMain
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.StatusStrip statusStripMain;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusTanmatsumei;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelLoginUser;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabelNow;
        public WeifenLuo.WinFormsUI.Docking.DockPanel dockPanel2;
        private System.Windows.Forms.NotifyIcon notifyIconMain;
        private System.Windows.Forms.ToolStripStatusLabel toolFileVersion;





        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (this.components != null))
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows フォーム デザイナーで生成されたコード

        /// <summary>
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormCallemexMain));
            this.statusStripMain = new System.Windows.Forms.StatusStrip();
            this.toolFileVersion = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusTanmatsumei = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelLoginUser = new System.Windows.Forms.ToolStripStatusLabel();
            this.toolStripStatusLabelNow = new System.Windows.Forms.ToolStripStatusLabel();
            this.dockPanel2 = new WeifenLuo.WinFormsUI.Docking.DockPanel();
            this.notifyIconMain = new System.Windows.Forms.NotifyIcon(this.components);
            this.statusStripMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // statusStripMain
            // 
            this.statusStripMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Visible;
            this.statusStripMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolFileVersion,
            this.toolStripStatusTanmatsumei,
            this.toolStripStatusLabelLoginUser,
            this.toolStripStatusLabelNow});
            this.statusStripMain.Location = new System.Drawing.Point(0, 639);
            this.statusStripMain.Name = "statusStripMain";
            this.statusStripMain.Padding = new System.Windows.Forms.Padding(2, 0, 23, 0);
            this.statusStripMain.Size = new System.Drawing.Size(1284, 22);
            this.statusStripMain.TabIndex = 55;
            this.statusStripMain.Text = "statusStrip1";
            // 
            // toolFileVersion
            // 
            this.toolFileVersion.Name = "toolFileVersion";
            this.toolFileVersion.Size = new System.Drawing.Size(103, 17);
            this.toolFileVersion.Text = "Ver.2023.0923.1830";
            // 
            // toolStripStatusTanmatsumei
            // 
            this.toolStripStatusTanmatsumei.Name = "toolStripStatusTanmatsumei";
            this.toolStripStatusTanmatsumei.Size = new System.Drawing.Size(972, 17);
            this.toolStripStatusTanmatsumei.Spring = true;
            this.toolStripStatusTanmatsumei.Text = "Hanbaijo1PC";
            this.toolStripStatusTanmatsumei.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabelLoginUser
            // 
            this.toolStripStatusLabelLoginUser.Name = "toolStripStatusLabelLoginUser";
            this.toolStripStatusLabelLoginUser.Size = new System.Drawing.Size(69, 17);
            this.toolStripStatusLabelLoginUser.Text = "テストユーザー";
            this.toolStripStatusLabelLoginUser.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            // 
            // toolStripStatusLabelNow
            // 
            this.toolStripStatusLabelNow.Name = "toolStripStatusLabelNow";
            this.toolStripStatusLabelNow.Size = new System.Drawing.Size(115, 17);
            this.toolStripStatusLabelNow.Text = "2019/05/18(土) 18:03";
            // 
            // dockPanel2
            // 
            this.dockPanel2.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dockPanel2.DocumentStyle = WeifenLuo.WinFormsUI.Docking.DocumentStyle.DockingWindow;
            this.dockPanel2.Location = new System.Drawing.Point(0, 0);
            this.dockPanel2.Name = "dockPanel2";
            this.dockPanel2.Size = new System.Drawing.Size(1284, 639);
            this.dockPanel2.TabIndex = 56;
            // 
            // notifyIconMain
            // 
            this.notifyIconMain.Icon = ((System.Drawing.Icon)(resources.GetObject("notifyIconMain.Icon")));
            this.notifyIconMain.Text = "notifyIcon1";
            this.notifyIconMain.Visible = true;
            // 
            // FormCallemexMain
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.ClientSize = new System.Drawing.Size(1284, 661);
            this.Controls.Add(this.dockPanel2);
            this.Controls.Add(this.statusStripMain);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.IsMdiContainer = true;
            this.Location = new System.Drawing.Point(0, 0);
            this.Margin = new System.Windows.Forms.Padding(5, 4, 5, 4);
            this.Name = "FormCallemexMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "CALLEMEX";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.FormCallemexMain_FormClosing);
            this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.FormCallemexMain_FormClosed);
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Controls.SetChildIndex(this.statusStripMain, 0);
            this.Controls.SetChildIndex(this.dockPanel2, 0);
            this.statusStripMain.ResumeLayout(false);
            this.statusStripMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
