namespace CALLEMEX
{
    partial class HeaderProofListSeikyu
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public System.Windows.Forms.TextBox textBoxSeikyuNoFr;
        public System.Windows.Forms.TextBox textBoxTokuisakiCd;
        public System.Windows.Forms.DateTimePicker dateTimePickerSeikyuShimebiFr;
        public System.Windows.Forms.DateTimePicker dateTimePickerDenpyoSakuseibiFr;
        public System.Windows.Forms.TextBox textBoxSeikyuNoTo;
        public System.Windows.Forms.TextBox textBoxShoninshaCd;
        public System.Windows.Forms.DateTimePicker dateTimePickerSeikyuShimebiTo;
        public System.Windows.Forms.DateTimePicker dateTimePickerDenpyoSakuseibiTo;
        public System.Windows.Forms.DateTimePicker dateTimePickerShoninbiTo;
        public System.Windows.Forms.DateTimePicker dateTimePickerShoninbiFr;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.Label label21;
        public System.Windows.Forms.DateTimePicker dateTimePickerDenpyoKoshinbiTo;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.DateTimePicker dateTimePickerDenpyoKoshinbiFr;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox textBoxDenpyoSakuseishaId;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox textBoxDenpyoKoshinshaId;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.TextBox textBoxShanaiBiko;
        public System.Windows.Forms.TextBox textBoxBiko;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBoxKingakuTo;
        public System.Windows.Forms.Label label22;
        public System.Windows.Forms.TextBox textBoxKingakuFr;
        public System.Windows.Forms.Label label20;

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
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxSeikyuNoFr = new System.Windows.Forms.TextBox();
            this.textBoxTokuisakiCd = new System.Windows.Forms.TextBox();
            this.dateTimePickerSeikyuShimebiFr = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDenpyoSakuseibiFr = new System.Windows.Forms.DateTimePicker();
            this.label21 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxSeikyuNoTo = new System.Windows.Forms.TextBox();
            this.textBoxShoninshaCd = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dateTimePickerSeikyuShimebiTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDenpyoSakuseibiTo = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.dateTimePickerShoninbiTo = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.dateTimePickerShoninbiFr = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerDenpyoKoshinbiTo = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.dateTimePickerDenpyoKoshinbiFr = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxDenpyoSakuseishaId = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxDenpyoKoshinshaId = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxShanaiBiko = new System.Windows.Forms.TextBox();
            this.textBoxBiko = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.textBoxKingakuTo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxKingakuFr = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 19);
            this.label2.TabIndex = 0;
            this.label2.Text = "請求No";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 37);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 19);
            this.label3.TabIndex = 7;
            this.label3.Text = "得意先";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 121);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(54, 19);
            this.label15.TabIndex = 22;
            this.label15.Text = "承認者";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(343, 93);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(69, 19);
            this.label16.TabIndex = 37;
            this.label16.Text = "承認日時";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(343, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(69, 19);
            this.label18.TabIndex = 25;
            this.label18.Text = "請求締日";
            // 
            // textBoxSeikyuNoFr
            // 
            this.textBoxSeikyuNoFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxSeikyuNoFr.Location = new System.Drawing.Point(103, 6);
            this.textBoxSeikyuNoFr.MaxLength = 10;
            this.textBoxSeikyuNoFr.Name = "textBoxSeikyuNoFr";
            this.textBoxSeikyuNoFr.Size = new System.Drawing.Size(100, 27);
            this.textBoxSeikyuNoFr.TabIndex = 1;
            this.textBoxSeikyuNoFr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxSeikyuNoFr.WordWrap = false;
            // 
            // textBoxTokuisakiCd
            // 
            this.textBoxTokuisakiCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxTokuisakiCd.Location = new System.Drawing.Point(103, 34);
            this.textBoxTokuisakiCd.MaxLength = 20;
            this.textBoxTokuisakiCd.Name = "textBoxTokuisakiCd";
            this.textBoxTokuisakiCd.Size = new System.Drawing.Size(175, 27);
            this.textBoxTokuisakiCd.TabIndex = 8;
            this.textBoxTokuisakiCd.WordWrap = false;
            // 
            // dateTimePickerSeikyuShimebiFr
            // 
            this.dateTimePickerSeikyuShimebiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerSeikyuShimebiFr.Location = new System.Drawing.Point(460, 3);
            this.dateTimePickerSeikyuShimebiFr.Name = "dateTimePickerSeikyuShimebiFr";
            this.dateTimePickerSeikyuShimebiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerSeikyuShimebiFr.TabIndex = 26;
            // 
            // dateTimePickerDenpyoSakuseibiFr
            // 
            this.dateTimePickerDenpyoSakuseibiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDenpyoSakuseibiFr.Location = new System.Drawing.Point(460, 31);
            this.dateTimePickerDenpyoSakuseibiFr.Name = "dateTimePickerDenpyoSakuseibiFr";
            this.dateTimePickerDenpyoSakuseibiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerDenpyoSakuseibiFr.TabIndex = 30;
            this.dateTimePickerDenpyoSakuseibiFr.ValueChanged += new System.EventHandler(this.dateTimePickerMaukeNyukinYoteibiFr_ValueChanged);
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(343, 37);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(84, 19);
            this.label21.TabIndex = 29;
            this.label21.Text = "伝票作成日";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(205, 11);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(24, 19);
            this.label1.TabIndex = 2;
            this.label1.Text = "～";
            // 
            // textBoxSeikyuNoTo
            // 
            this.textBoxSeikyuNoTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxSeikyuNoTo.Location = new System.Drawing.Point(235, 6);
            this.textBoxSeikyuNoTo.MaxLength = 10;
            this.textBoxSeikyuNoTo.Name = "textBoxSeikyuNoTo";
            this.textBoxSeikyuNoTo.Size = new System.Drawing.Size(100, 27);
            this.textBoxSeikyuNoTo.TabIndex = 3;
            this.textBoxSeikyuNoTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxSeikyuNoTo.WordWrap = false;
            // 
            // textBoxShoninshaCd
            // 
            this.textBoxShoninshaCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxShoninshaCd.Location = new System.Drawing.Point(103, 118);
            this.textBoxShoninshaCd.MaxLength = 20;
            this.textBoxShoninshaCd.Name = "textBoxShoninshaCd";
            this.textBoxShoninshaCd.Size = new System.Drawing.Size(175, 27);
            this.textBoxShoninshaCd.TabIndex = 23;
            this.textBoxShoninshaCd.WordWrap = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(641, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 19);
            this.label7.TabIndex = 27;
            this.label7.Text = "～";
            // 
            // dateTimePickerSeikyuShimebiTo
            // 
            this.dateTimePickerSeikyuShimebiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerSeikyuShimebiTo.Location = new System.Drawing.Point(671, 3);
            this.dateTimePickerSeikyuShimebiTo.Name = "dateTimePickerSeikyuShimebiTo";
            this.dateTimePickerSeikyuShimebiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerSeikyuShimebiTo.TabIndex = 28;
            // 
            // dateTimePickerDenpyoSakuseibiTo
            // 
            this.dateTimePickerDenpyoSakuseibiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDenpyoSakuseibiTo.Location = new System.Drawing.Point(671, 31);
            this.dateTimePickerDenpyoSakuseibiTo.Name = "dateTimePickerDenpyoSakuseibiTo";
            this.dateTimePickerDenpyoSakuseibiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerDenpyoSakuseibiTo.TabIndex = 32;
            this.dateTimePickerDenpyoSakuseibiTo.ValueChanged += new System.EventHandler(this.dateTimePickerMaukeNyukinYoteibiTo_ValueChanged);
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(641, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 19);
            this.label8.TabIndex = 31;
            this.label8.Text = "～";
            this.label8.Click += new System.EventHandler(this.label8_Click);
            // 
            // dateTimePickerShoninbiTo
            // 
            this.dateTimePickerShoninbiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerShoninbiTo.Location = new System.Drawing.Point(671, 87);
            this.dateTimePickerShoninbiTo.Name = "dateTimePickerShoninbiTo";
            this.dateTimePickerShoninbiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerShoninbiTo.TabIndex = 40;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(641, 93);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 19);
            this.label9.TabIndex = 39;
            this.label9.Text = "～";
            // 
            // dateTimePickerShoninbiFr
            // 
            this.dateTimePickerShoninbiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerShoninbiFr.Location = new System.Drawing.Point(460, 87);
            this.dateTimePickerShoninbiFr.Name = "dateTimePickerShoninbiFr";
            this.dateTimePickerShoninbiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerShoninbiFr.TabIndex = 38;
            // 
            // dateTimePickerDenpyoKoshinbiTo
            // 
            this.dateTimePickerDenpyoKoshinbiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDenpyoKoshinbiTo.Location = new System.Drawing.Point(671, 59);
            this.dateTimePickerDenpyoKoshinbiTo.Name = "dateTimePickerDenpyoKoshinbiTo";
            this.dateTimePickerDenpyoKoshinbiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerDenpyoKoshinbiTo.TabIndex = 36;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(641, 65);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 19);
            this.label10.TabIndex = 35;
            this.label10.Text = "～";
            // 
            // dateTimePickerDenpyoKoshinbiFr
            // 
            this.dateTimePickerDenpyoKoshinbiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDenpyoKoshinbiFr.Location = new System.Drawing.Point(460, 59);
            this.dateTimePickerDenpyoKoshinbiFr.Name = "dateTimePickerDenpyoKoshinbiFr";
            this.dateTimePickerDenpyoKoshinbiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerDenpyoKoshinbiFr.TabIndex = 34;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(343, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 19);
            this.label11.TabIndex = 33;
            this.label11.Text = "伝票更新日";
            // 
            // textBoxDenpyoSakuseishaId
            // 
            this.textBoxDenpyoSakuseishaId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxDenpyoSakuseishaId.Location = new System.Drawing.Point(103, 62);
            this.textBoxDenpyoSakuseishaId.MaxLength = 20;
            this.textBoxDenpyoSakuseishaId.Name = "textBoxDenpyoSakuseishaId";
            this.textBoxDenpyoSakuseishaId.Size = new System.Drawing.Size(175, 27);
            this.textBoxDenpyoSakuseishaId.TabIndex = 14;
            this.textBoxDenpyoSakuseishaId.WordWrap = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 65);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(84, 19);
            this.label12.TabIndex = 13;
            this.label12.Text = "伝票作成者";
            // 
            // textBoxDenpyoKoshinshaId
            // 
            this.textBoxDenpyoKoshinshaId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxDenpyoKoshinshaId.Location = new System.Drawing.Point(103, 90);
            this.textBoxDenpyoKoshinshaId.MaxLength = 20;
            this.textBoxDenpyoKoshinshaId.Name = "textBoxDenpyoKoshinshaId";
            this.textBoxDenpyoKoshinshaId.Size = new System.Drawing.Size(175, 27);
            this.textBoxDenpyoKoshinshaId.TabIndex = 17;
            this.textBoxDenpyoKoshinshaId.WordWrap = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 93);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(84, 19);
            this.label17.TabIndex = 16;
            this.label17.Text = "伝票更新者";
            // 
            // textBoxShanaiBiko
            // 
            this.textBoxShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxShanaiBiko.Location = new System.Drawing.Point(460, 143);
            this.textBoxShanaiBiko.MaxLength = 200;
            this.textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            this.textBoxShanaiBiko.Size = new System.Drawing.Size(386, 27);
            this.textBoxShanaiBiko.TabIndex = 48;
            this.textBoxShanaiBiko.WordWrap = false;
            // 
            // textBoxBiko
            // 
            this.textBoxBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxBiko.Location = new System.Drawing.Point(460, 115);
            this.textBoxBiko.MaxLength = 200;
            this.textBoxBiko.Name = "textBoxBiko";
            this.textBoxBiko.Size = new System.Drawing.Size(386, 27);
            this.textBoxBiko.TabIndex = 46;
            this.textBoxBiko.WordWrap = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(343, 146);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 19);
            this.label6.TabIndex = 47;
            this.label6.Text = "社内備考";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(343, 118);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(39, 19);
            this.label5.TabIndex = 45;
            this.label5.Text = "備考";
            // 
            // textBoxKingakuTo
            // 
            this.textBoxKingakuTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKingakuTo.Location = new System.Drawing.Point(671, 171);
            this.textBoxKingakuTo.MaxLength = 200;
            this.textBoxKingakuTo.Name = "textBoxKingakuTo";
            this.textBoxKingakuTo.Size = new System.Drawing.Size(175, 27);
            this.textBoxKingakuTo.TabIndex = 54;
            this.textBoxKingakuTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxKingakuTo.WordWrap = false;
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(641, 174);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(24, 19);
            this.label22.TabIndex = 53;
            this.label22.Text = "～";
            // 
            // textBoxKingakuFr
            // 
            this.textBoxKingakuFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKingakuFr.Location = new System.Drawing.Point(460, 171);
            this.textBoxKingakuFr.MaxLength = 200;
            this.textBoxKingakuFr.Name = "textBoxKingakuFr";
            this.textBoxKingakuFr.Size = new System.Drawing.Size(175, 27);
            this.textBoxKingakuFr.TabIndex = 52;
            this.textBoxKingakuFr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxKingakuFr.WordWrap = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(343, 174);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(39, 19);
            this.label20.TabIndex = 51;
            this.label20.Text = "金額";
            // 
            // HeaderProofListSeikyu
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textBoxKingakuTo);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.textBoxKingakuFr);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.textBoxShanaiBiko);
            this.Controls.Add(this.textBoxBiko);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.textBoxDenpyoKoshinshaId);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.textBoxDenpyoSakuseishaId);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.dateTimePickerDenpyoKoshinbiTo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dateTimePickerDenpyoKoshinbiFr);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.dateTimePickerShoninbiTo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dateTimePickerShoninbiFr);
            this.Controls.Add(this.dateTimePickerDenpyoSakuseibiTo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dateTimePickerSeikyuShimebiTo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxShoninshaCd);
            this.Controls.Add(this.textBoxSeikyuNoTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerDenpyoSakuseibiFr);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.dateTimePickerSeikyuShimebiFr);
            this.Controls.Add(this.textBoxTokuisakiCd);
            this.Controls.Add(this.textBoxSeikyuNoFr);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderProofListSeikyu";
            this.Size = new System.Drawing.Size(864, 217);
            this.Load += new System.EventHandler(this.HeaderProofListJuchu_Load);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
