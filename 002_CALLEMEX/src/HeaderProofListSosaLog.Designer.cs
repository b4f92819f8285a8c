namespace CALLEMEX
{
    partial class HeaderProofListSosaLog
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.TextBox textBoxKino;
        public System.Windows.Forms.DateTimePicker dateTimePickerSosaNichijiFr;
        public System.Windows.Forms.DateTimePicker dateTimePickerSosaNichijiTo;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.TextBox textBoxDenpyoRiyosha;
        public System.Windows.Forms.Label label12;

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
            this.label5 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxKino = new System.Windows.Forms.TextBox();
            this.dateTimePickerSosaNichijiFr = new System.Windows.Forms.DateTimePicker();
            this.label7 = new System.Windows.Forms.Label();
            this.dateTimePickerSosaNichijiTo = new System.Windows.Forms.DateTimePicker();
            this.textBoxDenpyoRiyosha = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(15, 64);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 19);
            this.label5.TabIndex = 6;
            this.label5.Text = "機能";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(15, 11);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(69, 19);
            this.label18.TabIndex = 0;
            this.label18.Text = "操作日時";
            // 
            // textBoxKino
            // 
            this.textBoxKino.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxKino.Location = new System.Drawing.Point(109, 61);
            this.textBoxKino.MaxLength = 200;
            this.textBoxKino.Name = "textBoxKino";
            this.textBoxKino.Size = new System.Drawing.Size(175, 27);
            this.textBoxKino.TabIndex = 7;
            this.textBoxKino.WordWrap = false;
            // 
            // dateTimePickerSosaNichijiFr
            // 
            this.dateTimePickerSosaNichijiFr.CustomFormat = "yyyy年MM月dd日 HH時:mm分";
            this.dateTimePickerSosaNichijiFr.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerSosaNichijiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerSosaNichijiFr.Location = new System.Drawing.Point(109, 5);
            this.dateTimePickerSosaNichijiFr.Name = "dateTimePickerSosaNichijiFr";
            this.dateTimePickerSosaNichijiFr.Size = new System.Drawing.Size(264, 27);
            this.dateTimePickerSosaNichijiFr.TabIndex = 1;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(379, 11);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 19);
            this.label7.TabIndex = 2;
            this.label7.Text = "～";
            // 
            // dateTimePickerSosaNichijiTo
            // 
            this.dateTimePickerSosaNichijiTo.CustomFormat = "yyyy年MM月dd日 HH時:mm分";
            this.dateTimePickerSosaNichijiTo.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.dateTimePickerSosaNichijiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerSosaNichijiTo.Location = new System.Drawing.Point(409, 5);
            this.dateTimePickerSosaNichijiTo.Name = "dateTimePickerSosaNichijiTo";
            this.dateTimePickerSosaNichijiTo.Size = new System.Drawing.Size(264, 27);
            this.dateTimePickerSosaNichijiTo.TabIndex = 3;
            // 
            // textBoxDenpyoRiyosha
            // 
            this.textBoxDenpyoRiyosha.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxDenpyoRiyosha.Location = new System.Drawing.Point(109, 33);
            this.textBoxDenpyoRiyosha.MaxLength = 20;
            this.textBoxDenpyoRiyosha.Name = "textBoxDenpyoRiyosha";
            this.textBoxDenpyoRiyosha.Size = new System.Drawing.Size(175, 27);
            this.textBoxDenpyoRiyosha.TabIndex = 5;
            this.textBoxDenpyoRiyosha.WordWrap = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 36);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(54, 19);
            this.label12.TabIndex = 4;
            this.label12.Text = "利用者";
            // 
            // HeaderProofListSosaLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textBoxDenpyoRiyosha);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.dateTimePickerSosaNichijiTo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.dateTimePickerSosaNichijiFr);
            this.Controls.Add(this.textBoxKino);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label5);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderProofListSosaLog";
            this.Size = new System.Drawing.Size(992, 316);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
