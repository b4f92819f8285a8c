namespace CALLEMEX
{
    partial class HeaderNyuryokuGenka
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
            label1 = new System.Windows.Forms.Label();
            textBoxGenkaNo = new System.Windows.Forms.TextBox();
            dateTimePickerKeijobi = new System.Windows.Forms.DateTimePicker();
            label2 = new System.Windows.Forms.Label();
            textBoxUriageNo = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            textBoxProjectCd = new System.Windows.Forms.TextBox();
            textBoxProjectMei = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            textBoxtantoshaid = new System.Windows.Forms.TextBox();
            textBoxTantoshaMei = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            textBoxBushoCd = new System.Windows.Forms.TextBox();
            textBoxBushomei = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            textBoxShoninNichiji = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            textBoxShoninshamei = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            textBoxJotai = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            textBoxBiko = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            textBoxShanaiBiko = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 9);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "原価No";
            // 
            // textBoxGenkaNo
            // 
            textBoxGenkaNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxGenkaNo.Location = new System.Drawing.Point(110, 6);
            textBoxGenkaNo.Name = "textBoxGenkaNo";
            textBoxGenkaNo.ReadOnly = true;
            textBoxGenkaNo.Size = new System.Drawing.Size(120, 27);
            textBoxGenkaNo.TabIndex = 1;
            textBoxGenkaNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dateTimePickerKeijobi
            // 
            dateTimePickerKeijobi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerKeijobi.Location = new System.Drawing.Point(236, 6);
            dateTimePickerKeijobi.Name = "dateTimePickerKeijobi";
            dateTimePickerKeijobi.Size = new System.Drawing.Size(160, 27);
            dateTimePickerKeijobi.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(15, 39);
            label2.Name = "label2";
            label2.TabIndex = 3;
            label2.Text = "売上No";
            // 
            // textBoxUriageNo
            // 
            textBoxUriageNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxUriageNo.Location = new System.Drawing.Point(110, 36);
            textBoxUriageNo.Name = "textBoxUriageNo";
            textBoxUriageNo.Size = new System.Drawing.Size(120, 27);
            textBoxUriageNo.TabIndex = 4;
            textBoxUriageNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(15, 69);
            label3.Name = "label3";
            label3.TabIndex = 5;
            label3.Text = "プロジェクト";
            // 
            // textBoxProjectCd
            // 
            textBoxProjectCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxProjectCd.Location = new System.Drawing.Point(110, 66);
            textBoxProjectCd.Name = "textBoxProjectCd";
            textBoxProjectCd.Size = new System.Drawing.Size(150, 27);
            textBoxProjectCd.TabIndex = 6;
            // 
            // textBoxProjectMei
            // 
            textBoxProjectMei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxProjectMei.Location = new System.Drawing.Point(266, 66);
            textBoxProjectMei.Name = "textBoxProjectMei";
            textBoxProjectMei.ReadOnly = true;
            textBoxProjectMei.Size = new System.Drawing.Size(270, 27);
            textBoxProjectMei.TabIndex = 7;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(560, 9);
            label4.Name = "label4";
            label4.TabIndex = 8;
            label4.Text = "担当者";
            // 
            // textBoxtantoshaid
            // 
            textBoxtantoshaid.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxtantoshaid.Location = new System.Drawing.Point(655, 6);
            textBoxtantoshaid.Name = "textBoxtantoshaid";
            textBoxtantoshaid.Size = new System.Drawing.Size(110, 27);
            textBoxtantoshaid.TabIndex = 9;
            // 
            // textBoxTantoshaMei
            // 
            textBoxTantoshaMei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxTantoshaMei.Location = new System.Drawing.Point(771, 6);
            textBoxTantoshaMei.Name = "textBoxTantoshaMei";
            textBoxTantoshaMei.ReadOnly = true;
            textBoxTantoshaMei.Size = new System.Drawing.Size(220, 27);
            textBoxTantoshaMei.TabIndex = 10;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(560, 39);
            label5.Name = "label5";
            label5.TabIndex = 11;
            label5.Text = "部署";
            // 
            // textBoxBushoCd
            // 
            textBoxBushoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxBushoCd.Location = new System.Drawing.Point(655, 36);
            textBoxBushoCd.Name = "textBoxBushoCd";
            textBoxBushoCd.Size = new System.Drawing.Size(110, 27);
            textBoxBushoCd.TabIndex = 12;
            // 
            // textBoxBushomei
            // 
            textBoxBushomei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxBushomei.Location = new System.Drawing.Point(771, 36);
            textBoxBushomei.Name = "textBoxBushomei";
            textBoxBushomei.ReadOnly = true;
            textBoxBushomei.Size = new System.Drawing.Size(220, 27);
            textBoxBushomei.TabIndex = 13;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(560, 69);
            label6.Name = "label6";
            label6.TabIndex = 14;
            label6.Text = "承認日時";
            // 
            // textBoxShoninNichiji
            // 
            textBoxShoninNichiji.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninNichiji.Location = new System.Drawing.Point(655, 66);
            textBoxShoninNichiji.Name = "textBoxShoninNichiji";
            textBoxShoninNichiji.ReadOnly = true;
            textBoxShoninNichiji.Size = new System.Drawing.Size(200, 27);
            textBoxShoninNichiji.TabIndex = 15;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(560, 99);
            label7.Name = "label7";
            label7.TabIndex = 16;
            label7.Text = "承認者";
            // 
            // textBoxShoninshamei
            // 
            textBoxShoninshamei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninshamei.Location = new System.Drawing.Point(655, 96);
            textBoxShoninshamei.Name = "textBoxShoninshamei";
            textBoxShoninshamei.ReadOnly = true;
            textBoxShoninshamei.Size = new System.Drawing.Size(200, 27);
            textBoxShoninshamei.TabIndex = 17;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(560, 129);
            label8.Name = "label8";
            label8.TabIndex = 18;
            label8.Text = "状態";
            // 
            // textBoxJotai
            // 
            textBoxJotai.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxJotai.Location = new System.Drawing.Point(655, 126);
            textBoxJotai.Name = "textBoxJotai";
            textBoxJotai.ReadOnly = true;
            textBoxJotai.Size = new System.Drawing.Size(200, 27);
            textBoxJotai.TabIndex = 19;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(15, 159);
            label9.Name = "label9";
            label9.TabIndex = 20;
            label9.Text = "備考";
            // 
            // textBoxBiko
            // 
            textBoxBiko.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxBiko.Location = new System.Drawing.Point(110, 156);
            textBoxBiko.Name = "textBoxBiko";
            textBoxBiko.Size = new System.Drawing.Size(880, 27);
            textBoxBiko.TabIndex = 21;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(15, 189);
            label10.Name = "label10";
            label10.TabIndex = 22;
            label10.Text = "社内備考";
            // 
            // textBoxShanaiBiko
            // 
            textBoxShanaiBiko.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxShanaiBiko.Location = new System.Drawing.Point(110, 186);
            textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            textBoxShanaiBiko.Size = new System.Drawing.Size(880, 27);
            textBoxShanaiBiko.TabIndex = 23;
            // 
            // HeaderNyuryokuGenka
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(textBoxShanaiBiko);
            Controls.Add(label10);
            Controls.Add(textBoxBiko);
            Controls.Add(label9);
            Controls.Add(textBoxJotai);
            Controls.Add(label8);
            Controls.Add(textBoxShoninshamei);
            Controls.Add(label7);
            Controls.Add(textBoxShoninNichiji);
            Controls.Add(label6);
            Controls.Add(textBoxBushomei);
            Controls.Add(textBoxBushoCd);
            Controls.Add(label5);
            Controls.Add(textBoxTantoshaMei);
            Controls.Add(textBoxtantoshaid);
            Controls.Add(label4);
            Controls.Add(textBoxProjectMei);
            Controls.Add(textBoxProjectCd);
            Controls.Add(label3);
            Controls.Add(textBoxUriageNo);
            Controls.Add(label2);
            Controls.Add(dateTimePickerKeijobi);
            Controls.Add(textBoxGenkaNo);
            Controls.Add(label1);
            Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            Name = "HeaderNyuryokuGenka";
            Size = new System.Drawing.Size(1232, 226);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxGenkaNo;
        public System.Windows.Forms.DateTimePicker dateTimePickerKeijobi;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBoxUriageNo;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox textBoxProjectCd;
        public System.Windows.Forms.TextBox textBoxProjectMei;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxtantoshaid;
        public System.Windows.Forms.TextBox textBoxTantoshaMei;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBoxBushoCd;
        public System.Windows.Forms.TextBox textBoxBushomei;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox textBoxShoninNichiji;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox textBoxShoninshamei;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox textBoxJotai;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox textBoxBiko;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox textBoxShanaiBiko;
    }
}
