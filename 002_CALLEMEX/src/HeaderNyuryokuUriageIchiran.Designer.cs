namespace CALLEMEX
{
    partial class HeaderNyuryokuUriageIchiran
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
            textBoxTokuisakiCd = new System.Windows.Forms.TextBox();
            textBoxTokuisakimei = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            dateTimePickerUriagebiFr = new System.Windows.Forms.DateTimePicker();
            dateTimePickerUriagebiTo = new System.Windows.Forms.DateTimePicker();
            label3 = new System.Windows.Forms.Label();
            textBoxZeinukiKingaku = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            textBoxShohizeiKingaku = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            textBoxZeikomiKingaku = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 9);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "得意先";
            // 
            // textBoxTokuisakiCd
            // 
            textBoxTokuisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxTokuisakiCd.Location = new System.Drawing.Point(110, 6);
            textBoxTokuisakiCd.Name = "textBoxTokuisakiCd";
            textBoxTokuisakiCd.Size = new System.Drawing.Size(150, 27);
            textBoxTokuisakiCd.TabIndex = 1;
            // 
            // textBoxTokuisakimei
            // 
            textBoxTokuisakimei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxTokuisakimei.Location = new System.Drawing.Point(266, 6);
            textBoxTokuisakimei.Name = "textBoxTokuisakimei";
            textBoxTokuisakimei.ReadOnly = true;
            textBoxTokuisakimei.Size = new System.Drawing.Size(300, 27);
            textBoxTokuisakimei.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(15, 39);
            label2.Name = "label2";
            label2.TabIndex = 3;
            label2.Text = "売上日";
            // 
            // dateTimePickerUriagebiFr
            // 
            dateTimePickerUriagebiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerUriagebiFr.Location = new System.Drawing.Point(110, 36);
            dateTimePickerUriagebiFr.Name = "dateTimePickerUriagebiFr";
            dateTimePickerUriagebiFr.Size = new System.Drawing.Size(160, 27);
            dateTimePickerUriagebiFr.TabIndex = 4;
            // 
            // dateTimePickerUriagebiTo
            // 
            dateTimePickerUriagebiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerUriagebiTo.Location = new System.Drawing.Point(276, 36);
            dateTimePickerUriagebiTo.Name = "dateTimePickerUriagebiTo";
            dateTimePickerUriagebiTo.Size = new System.Drawing.Size(160, 27);
            dateTimePickerUriagebiTo.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(560, 9);
            label3.Name = "label3";
            label3.TabIndex = 6;
            label3.Text = "税抜金額";
            // 
            // textBoxZeinukiKingaku
            // 
            textBoxZeinukiKingaku.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxZeinukiKingaku.Location = new System.Drawing.Point(655, 6);
            textBoxZeinukiKingaku.Name = "textBoxZeinukiKingaku";
            textBoxZeinukiKingaku.ReadOnly = true;
            textBoxZeinukiKingaku.Size = new System.Drawing.Size(160, 27);
            textBoxZeinukiKingaku.TabIndex = 7;
            textBoxZeinukiKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(560, 39);
            label4.Name = "label4";
            label4.TabIndex = 8;
            label4.Text = "消費税額";
            // 
            // textBoxShohizeiKingaku
            // 
            textBoxShohizeiKingaku.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShohizeiKingaku.Location = new System.Drawing.Point(655, 36);
            textBoxShohizeiKingaku.Name = "textBoxShohizeiKingaku";
            textBoxShohizeiKingaku.ReadOnly = true;
            textBoxShohizeiKingaku.Size = new System.Drawing.Size(160, 27);
            textBoxShohizeiKingaku.TabIndex = 9;
            textBoxShohizeiKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(560, 69);
            label5.Name = "label5";
            label5.TabIndex = 10;
            label5.Text = "税込金額";
            // 
            // textBoxZeikomiKingaku
            // 
            textBoxZeikomiKingaku.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxZeikomiKingaku.Location = new System.Drawing.Point(655, 66);
            textBoxZeikomiKingaku.Name = "textBoxZeikomiKingaku";
            textBoxZeikomiKingaku.ReadOnly = true;
            textBoxZeikomiKingaku.Size = new System.Drawing.Size(160, 27);
            textBoxZeikomiKingaku.TabIndex = 11;
            textBoxZeikomiKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // HeaderNyuryokuUriageIchiran
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(textBoxZeikomiKingaku);
            Controls.Add(label5);
            Controls.Add(textBoxShohizeiKingaku);
            Controls.Add(label4);
            Controls.Add(textBoxZeinukiKingaku);
            Controls.Add(label3);
            Controls.Add(dateTimePickerUriagebiTo);
            Controls.Add(dateTimePickerUriagebiFr);
            Controls.Add(label2);
            Controls.Add(textBoxTokuisakimei);
            Controls.Add(textBoxTokuisakiCd);
            Controls.Add(label1);
            Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            Name = "HeaderNyuryokuUriageIchiran";
            Size = new System.Drawing.Size(1232, 106);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxTokuisakiCd;
        public System.Windows.Forms.TextBox textBoxTokuisakimei;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.DateTimePicker dateTimePickerUriagebiFr;
        public System.Windows.Forms.DateTimePicker dateTimePickerUriagebiTo;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox textBoxZeinukiKingaku;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxShohizeiKingaku;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBoxZeikomiKingaku;
    }
}
