namespace CALLEMEX
{
    partial class HeaderProofListShukka
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースを破棄する場合は true を指定します。それ以外の場合は false。</param>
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
        /// デザイナー サポートに必要なメソッドです。このメソッドの内容を変更しないでください。
        /// </summary>
        private void InitializeComponent()
        {
            this.label2 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label15 = new System.Windows.Forms.Label();
            this.label16 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxShukkaNoFr = new System.Windows.Forms.TextBox();
            this.textBoxTorihikisakiCd = new System.Windows.Forms.TextBox();
            this.textBoxBiko = new System.Windows.Forms.TextBox();
            this.textBoxShanaiBiko = new System.Windows.Forms.TextBox();
            this.dateTimePickerShukkabiFr = new System.Windows.Forms.DateTimePicker();
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxShukkaNoTo = new System.Windows.Forms.TextBox();
            this.textBoxShoninshaCd = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dateTimePickerShukkabiTo = new System.Windows.Forms.DateTimePicker();
            this.dateTimePickerShoninbiTo = new System.Windows.Forms.DateTimePicker();
            this.label9 = new System.Windows.Forms.Label();
            this.dateTimePickerShoninbiFr = new System.Windows.Forms.DateTimePicker();
            this.groupBoxUnit = new System.Windows.Forms.GroupBox();
            this.radioButtonMeisai = new System.Windows.Forms.RadioButton();
            this.radioButtonDenpyo = new System.Windows.Forms.RadioButton();
            this.textBoxDenpyoKoshinshaId = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxDenpyoSakuseishaId = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.dateTimePickerDenpyoKoshinbiTo = new System.Windows.Forms.DateTimePicker();
            this.label10 = new System.Windows.Forms.Label();
            this.dateTimePickerDenpyoKoshinbiFr = new System.Windows.Forms.DateTimePicker();
            this.label11 = new System.Windows.Forms.Label();
            this.dateTimePickerDenpyoSakuseibiTo = new System.Windows.Forms.DateTimePicker();
            this.label8 = new System.Windows.Forms.Label();
            this.dateTimePickerDenpyoSakuseibiFr = new System.Windows.Forms.DateTimePicker();
            this.label21 = new System.Windows.Forms.Label();
            this.textBoxJuchuNoTo = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxJuchuNoFr = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxHaisogyoshaCd = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.textBoxKingakuTo = new System.Windows.Forms.TextBox();
            this.label22 = new System.Windows.Forms.Label();
            this.textBoxKingakuFr = new System.Windows.Forms.TextBox();
            this.label13 = new System.Windows.Forms.Label();
            this.groupBoxUnit.SuspendLayout();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(15, 9);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 19);
            this.label2.TabIndex = 0;
            this.label2.Text = "出荷No";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(15, 65);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(54, 19);
            this.label3.TabIndex = 8;
            this.label3.Text = "取引先";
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
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(343, 146);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 19);
            this.label6.TabIndex = 47;
            this.label6.Text = "社内備考";
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(15, 149);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(54, 19);
            this.label15.TabIndex = 23;
            this.label15.Text = "承認者";
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(343, 93);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(69, 19);
            this.label16.TabIndex = 41;
            this.label16.Text = "承認日時";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(343, 9);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(54, 19);
            this.label18.TabIndex = 29;
            this.label18.Text = "出荷日";
            // 
            // textBoxShukkaNoFr
            // 
            this.textBoxShukkaNoFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxShukkaNoFr.Location = new System.Drawing.Point(103, 6);
            this.textBoxShukkaNoFr.MaxLength = 10;
            this.textBoxShukkaNoFr.Name = "textBoxShukkaNoFr";
            this.textBoxShukkaNoFr.Size = new System.Drawing.Size(100, 27);
            this.textBoxShukkaNoFr.TabIndex = 1;
            this.textBoxShukkaNoFr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxShukkaNoFr.WordWrap = false;
            // 
            // textBoxTorihikisakiCd
            // 
            this.textBoxTorihikisakiCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxTorihikisakiCd.Location = new System.Drawing.Point(103, 62);
            this.textBoxTorihikisakiCd.MaxLength = 20;
            this.textBoxTorihikisakiCd.Name = "textBoxTorihikisakiCd";
            this.textBoxTorihikisakiCd.Size = new System.Drawing.Size(175, 27);
            this.textBoxTorihikisakiCd.TabIndex = 9;
            this.textBoxTorihikisakiCd.WordWrap = false;
            // 
            // textBoxBiko
            // 
            this.textBoxBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxBiko.Location = new System.Drawing.Point(437, 115);
            this.textBoxBiko.MaxLength = 200;
            this.textBoxBiko.Name = "textBoxBiko";
            this.textBoxBiko.Size = new System.Drawing.Size(386, 27);
            this.textBoxBiko.TabIndex = 46;
            this.textBoxBiko.WordWrap = false;
            // 
            // textBoxShanaiBiko
            // 
            this.textBoxShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxShanaiBiko.Location = new System.Drawing.Point(437, 143);
            this.textBoxShanaiBiko.MaxLength = 200;
            this.textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            this.textBoxShanaiBiko.Size = new System.Drawing.Size(386, 27);
            this.textBoxShanaiBiko.TabIndex = 48;
            this.textBoxShanaiBiko.WordWrap = false;
            // 
            // dateTimePickerShukkabiFr
            // 
            this.dateTimePickerShukkabiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerShukkabiFr.Location = new System.Drawing.Point(437, 3);
            this.dateTimePickerShukkabiFr.Name = "dateTimePickerShukkabiFr";
            this.dateTimePickerShukkabiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerShukkabiFr.TabIndex = 30;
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
            // textBoxShukkaNoTo
            // 
            this.textBoxShukkaNoTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxShukkaNoTo.Location = new System.Drawing.Point(235, 6);
            this.textBoxShukkaNoTo.MaxLength = 10;
            this.textBoxShukkaNoTo.Name = "textBoxShukkaNoTo";
            this.textBoxShukkaNoTo.Size = new System.Drawing.Size(100, 27);
            this.textBoxShukkaNoTo.TabIndex = 3;
            this.textBoxShukkaNoTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxShukkaNoTo.WordWrap = false;
            // 
            // textBoxShoninshaCd
            // 
            this.textBoxShoninshaCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxShoninshaCd.Location = new System.Drawing.Point(103, 146);
            this.textBoxShoninshaCd.MaxLength = 20;
            this.textBoxShoninshaCd.Name = "textBoxShoninshaCd";
            this.textBoxShoninshaCd.Size = new System.Drawing.Size(175, 27);
            this.textBoxShoninshaCd.TabIndex = 24;
            this.textBoxShoninshaCd.WordWrap = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(618, 9);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 19);
            this.label7.TabIndex = 31;
            this.label7.Text = "～";
            // 
            // dateTimePickerShukkabiTo
            // 
            this.dateTimePickerShukkabiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerShukkabiTo.Location = new System.Drawing.Point(648, 3);
            this.dateTimePickerShukkabiTo.Name = "dateTimePickerShukkabiTo";
            this.dateTimePickerShukkabiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerShukkabiTo.TabIndex = 32;
            // 
            // dateTimePickerShoninbiTo
            // 
            this.dateTimePickerShoninbiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerShoninbiTo.Location = new System.Drawing.Point(648, 87);
            this.dateTimePickerShoninbiTo.Name = "dateTimePickerShoninbiTo";
            this.dateTimePickerShoninbiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerShoninbiTo.TabIndex = 44;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(618, 93);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(24, 19);
            this.label9.TabIndex = 43;
            this.label9.Text = "～";
            // 
            // dateTimePickerShoninbiFr
            // 
            this.dateTimePickerShoninbiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerShoninbiFr.Location = new System.Drawing.Point(437, 87);
            this.dateTimePickerShoninbiFr.Name = "dateTimePickerShoninbiFr";
            this.dateTimePickerShoninbiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerShoninbiFr.TabIndex = 42;
            // 
            // groupBoxUnit
            // 
            this.groupBoxUnit.Controls.Add(this.radioButtonMeisai);
            this.groupBoxUnit.Controls.Add(this.radioButtonDenpyo);
            this.groupBoxUnit.Location = new System.Drawing.Point(347, 201);
            this.groupBoxUnit.Name = "groupBoxUnit";
            this.groupBoxUnit.Size = new System.Drawing.Size(227, 55);
            this.groupBoxUnit.TabIndex = 55;
            this.groupBoxUnit.TabStop = false;
            this.groupBoxUnit.Text = "出力単位";
            // 
            // radioButtonMeisai
            // 
            this.radioButtonMeisai.AutoSize = true;
            this.radioButtonMeisai.Location = new System.Drawing.Point(113, 26);
            this.radioButtonMeisai.Name = "radioButtonMeisai";
            this.radioButtonMeisai.Size = new System.Drawing.Size(87, 23);
            this.radioButtonMeisai.TabIndex = 1;
            this.radioButtonMeisai.TabStop = true;
            this.radioButtonMeisai.Text = "明細単位";
            this.radioButtonMeisai.UseVisualStyleBackColor = true;
            // 
            // radioButtonDenpyo
            // 
            this.radioButtonDenpyo.AutoSize = true;
            this.radioButtonDenpyo.Location = new System.Drawing.Point(12, 25);
            this.radioButtonDenpyo.Name = "radioButtonDenpyo";
            this.radioButtonDenpyo.Size = new System.Drawing.Size(87, 23);
            this.radioButtonDenpyo.TabIndex = 0;
            this.radioButtonDenpyo.TabStop = true;
            this.radioButtonDenpyo.Text = "伝票単位";
            this.radioButtonDenpyo.UseVisualStyleBackColor = true;
            // 
            // textBoxDenpyoKoshinshaId
            // 
            this.textBoxDenpyoKoshinshaId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxDenpyoKoshinshaId.Location = new System.Drawing.Point(103, 118);
            this.textBoxDenpyoKoshinshaId.MaxLength = 20;
            this.textBoxDenpyoKoshinshaId.Name = "textBoxDenpyoKoshinshaId";
            this.textBoxDenpyoKoshinshaId.Size = new System.Drawing.Size(175, 27);
            this.textBoxDenpyoKoshinshaId.TabIndex = 18;
            this.textBoxDenpyoKoshinshaId.WordWrap = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(15, 121);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(84, 19);
            this.label17.TabIndex = 17;
            this.label17.Text = "伝票更新者";
            // 
            // textBoxDenpyoSakuseishaId
            // 
            this.textBoxDenpyoSakuseishaId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxDenpyoSakuseishaId.Location = new System.Drawing.Point(103, 90);
            this.textBoxDenpyoSakuseishaId.MaxLength = 20;
            this.textBoxDenpyoSakuseishaId.Name = "textBoxDenpyoSakuseishaId";
            this.textBoxDenpyoSakuseishaId.Size = new System.Drawing.Size(175, 27);
            this.textBoxDenpyoSakuseishaId.TabIndex = 15;
            this.textBoxDenpyoSakuseishaId.WordWrap = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(15, 93);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(84, 19);
            this.label12.TabIndex = 14;
            this.label12.Text = "伝票作成者";
            // 
            // dateTimePickerDenpyoKoshinbiTo
            // 
            this.dateTimePickerDenpyoKoshinbiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDenpyoKoshinbiTo.Location = new System.Drawing.Point(648, 59);
            this.dateTimePickerDenpyoKoshinbiTo.Name = "dateTimePickerDenpyoKoshinbiTo";
            this.dateTimePickerDenpyoKoshinbiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerDenpyoKoshinbiTo.TabIndex = 40;
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Location = new System.Drawing.Point(618, 65);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(24, 19);
            this.label10.TabIndex = 39;
            this.label10.Text = "～";
            // 
            // dateTimePickerDenpyoKoshinbiFr
            // 
            this.dateTimePickerDenpyoKoshinbiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDenpyoKoshinbiFr.Location = new System.Drawing.Point(437, 59);
            this.dateTimePickerDenpyoKoshinbiFr.Name = "dateTimePickerDenpyoKoshinbiFr";
            this.dateTimePickerDenpyoKoshinbiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerDenpyoKoshinbiFr.TabIndex = 38;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(343, 65);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 19);
            this.label11.TabIndex = 37;
            this.label11.Text = "伝票更新日";
            // 
            // dateTimePickerDenpyoSakuseibiTo
            // 
            this.dateTimePickerDenpyoSakuseibiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDenpyoSakuseibiTo.Location = new System.Drawing.Point(648, 31);
            this.dateTimePickerDenpyoSakuseibiTo.Name = "dateTimePickerDenpyoSakuseibiTo";
            this.dateTimePickerDenpyoSakuseibiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerDenpyoSakuseibiTo.TabIndex = 36;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.Location = new System.Drawing.Point(618, 37);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(24, 19);
            this.label8.TabIndex = 35;
            this.label8.Text = "～";
            // 
            // dateTimePickerDenpyoSakuseibiFr
            // 
            this.dateTimePickerDenpyoSakuseibiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerDenpyoSakuseibiFr.Location = new System.Drawing.Point(437, 31);
            this.dateTimePickerDenpyoSakuseibiFr.Name = "dateTimePickerDenpyoSakuseibiFr";
            this.dateTimePickerDenpyoSakuseibiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerDenpyoSakuseibiFr.TabIndex = 34;
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(343, 37);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(84, 19);
            this.label21.TabIndex = 33;
            this.label21.Text = "伝票作成日";
            // 
            // textBoxJuchuNoTo
            // 
            this.textBoxJuchuNoTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxJuchuNoTo.Location = new System.Drawing.Point(235, 34);
            this.textBoxJuchuNoTo.MaxLength = 10;
            this.textBoxJuchuNoTo.Name = "textBoxJuchuNoTo";
            this.textBoxJuchuNoTo.Size = new System.Drawing.Size(100, 27);
            this.textBoxJuchuNoTo.TabIndex = 7;
            this.textBoxJuchuNoTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxJuchuNoTo.WordWrap = false;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(205, 39);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(24, 19);
            this.label4.TabIndex = 6;
            this.label4.Text = "～";
            // 
            // textBoxJuchuNoFr
            // 
            this.textBoxJuchuNoFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxJuchuNoFr.Location = new System.Drawing.Point(103, 34);
            this.textBoxJuchuNoFr.MaxLength = 10;
            this.textBoxJuchuNoFr.Name = "textBoxJuchuNoFr";
            this.textBoxJuchuNoFr.Size = new System.Drawing.Size(100, 27);
            this.textBoxJuchuNoFr.TabIndex = 5;
            this.textBoxJuchuNoFr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxJuchuNoFr.WordWrap = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(15, 37);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(59, 19);
            this.label19.TabIndex = 4;
            this.label19.Text = "受注No";
            // 
            // textBoxHaisogyoshaCd
            // 
            this.textBoxHaisogyoshaCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            this.textBoxHaisogyoshaCd.Location = new System.Drawing.Point(103, 174);
            this.textBoxHaisogyoshaCd.MaxLength = 20;
            this.textBoxHaisogyoshaCd.Name = "textBoxHaisogyoshaCd";
            this.textBoxHaisogyoshaCd.Size = new System.Drawing.Size(175, 27);
            this.textBoxHaisogyoshaCd.TabIndex = 27;
            this.textBoxHaisogyoshaCd.WordWrap = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(15, 177);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(69, 19);
            this.label20.TabIndex = 26;
            this.label20.Text = "配送業者";
            // 
            // textBoxKingakuTo
            // 
            this.textBoxKingakuTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKingakuTo.Location = new System.Drawing.Point(648, 171);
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
            this.label22.Location = new System.Drawing.Point(618, 174);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(24, 19);
            this.label22.TabIndex = 53;
            this.label22.Text = "～";
            // 
            // textBoxKingakuFr
            // 
            this.textBoxKingakuFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKingakuFr.Location = new System.Drawing.Point(437, 171);
            this.textBoxKingakuFr.MaxLength = 200;
            this.textBoxKingakuFr.Name = "textBoxKingakuFr";
            this.textBoxKingakuFr.Size = new System.Drawing.Size(175, 27);
            this.textBoxKingakuFr.TabIndex = 52;
            this.textBoxKingakuFr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxKingakuFr.WordWrap = false;
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(343, 174);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(39, 19);
            this.label13.TabIndex = 51;
            this.label13.Text = "金額";
            // 
            // HeaderProofListShukka
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textBoxKingakuTo);
            this.Controls.Add(this.label22);
            this.Controls.Add(this.textBoxKingakuFr);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.textBoxHaisogyoshaCd);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.textBoxJuchuNoTo);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxJuchuNoFr);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.dateTimePickerDenpyoKoshinbiTo);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.dateTimePickerDenpyoKoshinbiFr);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.dateTimePickerDenpyoSakuseibiTo);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.dateTimePickerDenpyoSakuseibiFr);
            this.Controls.Add(this.label21);
            this.Controls.Add(this.textBoxDenpyoKoshinshaId);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.textBoxDenpyoSakuseishaId);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.groupBoxUnit);
            this.Controls.Add(this.dateTimePickerShoninbiTo);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.dateTimePickerShoninbiFr);
            this.Controls.Add(this.dateTimePickerShukkabiTo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxShoninshaCd);
            this.Controls.Add(this.textBoxShukkaNoTo);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerShukkabiFr);
            this.Controls.Add(this.textBoxShanaiBiko);
            this.Controls.Add(this.textBoxBiko);
            this.Controls.Add(this.textBoxTorihikisakiCd);
            this.Controls.Add(this.textBoxShukkaNoFr);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            this.Name = "HeaderProofListShukka";
            this.Size = new System.Drawing.Size(840, 265);
            this.groupBoxUnit.ResumeLayout(false);
            this.groupBoxUnit.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        public System.Windows.Forms.TextBox textBoxShukkaNoFr;
        public System.Windows.Forms.TextBox textBoxTorihikisakiCd;
        public System.Windows.Forms.TextBox textBoxBiko;
        public System.Windows.Forms.TextBox textBoxShanaiBiko;
        public System.Windows.Forms.DateTimePicker dateTimePickerShukkabiFr;
        public System.Windows.Forms.TextBox textBoxShukkaNoTo;
        public System.Windows.Forms.TextBox textBoxShoninshaCd;
        public System.Windows.Forms.DateTimePicker dateTimePickerShukkabiTo;
        public System.Windows.Forms.DateTimePicker dateTimePickerShoninbiTo;
        public System.Windows.Forms.DateTimePicker dateTimePickerShoninbiFr;
        private System.Windows.Forms.GroupBox groupBoxUnit;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.RadioButton radioButtonMeisai;
        public System.Windows.Forms.RadioButton radioButtonDenpyo;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.TextBox textBoxDenpyoKoshinshaId;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.TextBox textBoxDenpyoSakuseishaId;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.DateTimePicker dateTimePickerDenpyoKoshinbiTo;
        public System.Windows.Forms.Label label10;
        public System.Windows.Forms.DateTimePicker dateTimePickerDenpyoKoshinbiFr;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.DateTimePicker dateTimePickerDenpyoSakuseibiTo;
        public System.Windows.Forms.Label label8;
        public System.Windows.Forms.DateTimePicker dateTimePickerDenpyoSakuseibiFr;
        public System.Windows.Forms.Label label21;
        public System.Windows.Forms.TextBox textBoxJuchuNoTo;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxJuchuNoFr;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.TextBox textBoxHaisogyoshaCd;
        public System.Windows.Forms.Label label20;
        public System.Windows.Forms.TextBox textBoxKingakuTo;
        public System.Windows.Forms.Label label22;
        public System.Windows.Forms.TextBox textBoxKingakuFr;
        public System.Windows.Forms.Label label13;
    }
}
