namespace CALLEMEX
{
    partial class HeaderMstTokuisakiTemplate
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region コンポーネント デザイナーで生成されたコード

        /// <summary> 
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディターで変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            textBoxTokuisakiCd = new System.Windows.Forms.TextBox();
            textBoxTokuisakimei = new System.Windows.Forms.TextBox();
            textBoxTokuisakiAtena = new System.Windows.Forms.TextBox();
            textBoxShoninshamei = new System.Windows.Forms.TextBox();
            textBoxShoninNichiji = new System.Windows.Forms.TextBox();
            textBoxJotai = new System.Windows.Forms.TextBox();
            textBoxTokuisakiKana = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(15, 17);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(75, 19);
            label4.TabIndex = 0;
            label4.Text = "得意先CD";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(15, 45);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(69, 19);
            label5.TabIndex = 2;
            label5.Text = "得意先名";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(15, 73);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(84, 19);
            label6.TabIndex = 4;
            label6.Text = "得意先宛名";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(473, 46);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(54, 19);
            label15.TabIndex = 10;
            label15.Text = "承認者";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(473, 15);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(69, 19);
            label16.TabIndex = 8;
            label16.Text = "承認日時";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(473, 72);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(39, 19);
            label17.TabIndex = 12;
            label17.Text = "状態";
            // 
            // textBoxTokuisakiCd
            // 
            textBoxTokuisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxTokuisakiCd.Location = new System.Drawing.Point(100, 14);
            textBoxTokuisakiCd.MaxLength = 40;
            textBoxTokuisakiCd.Name = "textBoxTokuisakiCd";
            textBoxTokuisakiCd.Size = new System.Drawing.Size(174, 27);
            textBoxTokuisakiCd.TabIndex = 1;
            textBoxTokuisakiCd.WordWrap = false;
            // 
            // textBoxTokuisakimei
            // 
            textBoxTokuisakimei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxTokuisakimei.Location = new System.Drawing.Point(100, 42);
            textBoxTokuisakimei.MaxLength = 200;
            textBoxTokuisakimei.Name = "textBoxTokuisakimei";
            textBoxTokuisakimei.Size = new System.Drawing.Size(341, 27);
            textBoxTokuisakimei.TabIndex = 3;
            textBoxTokuisakimei.WordWrap = false;
            // 
            // textBoxTokuisakiAtena
            // 
            textBoxTokuisakiAtena.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxTokuisakiAtena.Location = new System.Drawing.Point(100, 70);
            textBoxTokuisakiAtena.MaxLength = 200;
            textBoxTokuisakiAtena.Name = "textBoxTokuisakiAtena";
            textBoxTokuisakiAtena.Size = new System.Drawing.Size(341, 27);
            textBoxTokuisakiAtena.TabIndex = 5;
            textBoxTokuisakiAtena.WordWrap = false;
            // 
            // textBoxShoninshamei
            // 
            textBoxShoninshamei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninshamei.Location = new System.Drawing.Point(546, 41);
            textBoxShoninshamei.MaxLength = 100;
            textBoxShoninshamei.Name = "textBoxShoninshamei";
            textBoxShoninshamei.ReadOnly = true;
            textBoxShoninshamei.Size = new System.Drawing.Size(201, 27);
            textBoxShoninshamei.TabIndex = 11;
            textBoxShoninshamei.Text = "承認者";
            textBoxShoninshamei.WordWrap = false;
            // 
            // textBoxShoninNichiji
            // 
            textBoxShoninNichiji.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninNichiji.Location = new System.Drawing.Point(546, 13);
            textBoxShoninNichiji.MaxLength = 40;
            textBoxShoninNichiji.Name = "textBoxShoninNichiji";
            textBoxShoninNichiji.ReadOnly = true;
            textBoxShoninNichiji.Size = new System.Drawing.Size(201, 27);
            textBoxShoninNichiji.TabIndex = 9;
            textBoxShoninNichiji.Text = "2020/06/07 10:46";
            textBoxShoninNichiji.WordWrap = false;
            // 
            // textBoxJotai
            // 
            textBoxJotai.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxJotai.Location = new System.Drawing.Point(546, 69);
            textBoxJotai.MaxLength = 100;
            textBoxJotai.Name = "textBoxJotai";
            textBoxJotai.ReadOnly = true;
            textBoxJotai.Size = new System.Drawing.Size(201, 27);
            textBoxJotai.TabIndex = 13;
            textBoxJotai.Text = "新規登録中";
            textBoxJotai.WordWrap = false;
            // 
            // textBoxTokuisakiKana
            // 
            textBoxTokuisakiKana.ImeMode = System.Windows.Forms.ImeMode.Katakana;
            textBoxTokuisakiKana.Location = new System.Drawing.Point(100, 98);
            textBoxTokuisakiKana.MaxLength = 200;
            textBoxTokuisakiKana.Name = "textBoxTokuisakiKana";
            textBoxTokuisakiKana.Size = new System.Drawing.Size(341, 27);
            textBoxTokuisakiKana.TabIndex = 7;
            textBoxTokuisakiKana.WordWrap = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 101);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(77, 19);
            label1.TabIndex = 6;
            label1.Text = "得意先カナ";
            // 
            // HeaderMstTokuisakiTemplate
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(textBoxTokuisakiKana);
            Controls.Add(label1);
            Controls.Add(textBoxJotai);
            Controls.Add(textBoxShoninshamei);
            Controls.Add(textBoxShoninNichiji);
            Controls.Add(textBoxTokuisakiAtena);
            Controls.Add(textBoxTokuisakimei);
            Controls.Add(textBoxTokuisakiCd);
            Controls.Add(label17);
            Controls.Add(label15);
            Controls.Add(label16);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            Name = "HeaderMstTokuisakiTemplate";
            Size = new System.Drawing.Size(1043, 253);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        public System.Windows.Forms.TextBox textBoxTokuisakiCd;
        public System.Windows.Forms.TextBox textBoxTokuisakimei;
        public System.Windows.Forms.TextBox textBoxTokuisakiAtena;
        public System.Windows.Forms.TextBox textBoxShoninshamei;
        public System.Windows.Forms.TextBox textBoxShoninNichiji;
        public System.Windows.Forms.TextBox textBoxJotai;
        public System.Windows.Forms.TextBox textBoxTokuisakiKana;
        private System.Windows.Forms.Label label1;
    }
}
