using System.ComponentModel;
using System.Windows.Forms;

namespace CALLEMEX
{
    partial class HeaderProofListUriage
    {
        /// <summary> 
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        public TextBox textBoxUriageNoFr;
        public TextBox textBoxTokuisakiCd;
        public TextBox textBoxProjectCd;
        public TextBox textBoxBiko;
        public TextBox textBoxShanaiBiko;
        public DateTimePicker dateTimePickerUriagebiFr;
        public TextBox textBoxtantoshaid;
        public TextBox textBoxBushoCd;
        public TextBox textBoxUriageNoTo;
        public TextBox textBoxShoninshaCd;
        public DateTimePicker dateTimePickerUriagebiTo;
        public DateTimePicker dateTimePickerShoninbiTo;
        public DateTimePicker dateTimePickerShoninbiFr;
        private GroupBox groupBoxUnit;
        public Label label1;
        public Label label7;
        public Label label9;
        public RadioButton radioButtonMeisai;
        public RadioButton radioButtonDenpyo;
        public Label label2;
        public Label label3;
        public Label label4;
        public Label label5;
        public Label label6;
        public Label label13;
        public Label label14;
        public Label label15;
        public Label label16;
        public Label label18;
        public TextBox textBoxDenpyoKoshinshaId;
        public Label label17;
        public TextBox textBoxDenpyoSakuseishaId;
        public Label label12;
        public DateTimePicker dateTimePickerDenpyoKoshinbiTo;
        public Label label10;
        public DateTimePicker dateTimePickerDenpyoKoshinbiFr;
        public Label label11;
        public DateTimePicker dateTimePickerDenpyoSakuseibiTo;
        public Label label8;
        public DateTimePicker dateTimePickerDenpyoSakuseibiFr;
        public Label label21;
        public TextBox textBoxKingakuTo;
        public Label label22;
        public TextBox textBoxKingakuFr;
        public Label label20;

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
            label2 = new Label();
            label3 = new Label();
            label4 = new Label();
            label5 = new Label();
            label6 = new Label();
            label13 = new Label();
            label14 = new Label();
            label15 = new Label();
            label16 = new Label();
            label18 = new Label();
            textBoxUriageNoFr = new TextBox();
            textBoxTokuisakiCd = new TextBox();
            textBoxProjectCd = new TextBox();
            textBoxBiko = new TextBox();
            textBoxShanaiBiko = new TextBox();
            dateTimePickerUriagebiFr = new DateTimePicker();
            textBoxtantoshaid = new TextBox();
            textBoxBushoCd = new TextBox();
            label1 = new Label();
            textBoxUriageNoTo = new TextBox();
            textBoxShoninshaCd = new TextBox();
            label7 = new Label();
            dateTimePickerUriagebiTo = new DateTimePicker();
            dateTimePickerShoninbiTo = new DateTimePicker();
            label9 = new Label();
            dateTimePickerShoninbiFr = new DateTimePicker();
            groupBoxUnit = new GroupBox();
            radioButtonMeisai = new RadioButton();
            radioButtonDenpyo = new RadioButton();
            textBoxDenpyoKoshinshaId = new TextBox();
            label17 = new Label();
            textBoxDenpyoSakuseishaId = new TextBox();
            label12 = new Label();
            dateTimePickerDenpyoKoshinbiTo = new DateTimePicker();
            label10 = new Label();
            dateTimePickerDenpyoKoshinbiFr = new DateTimePicker();
            label11 = new Label();
            dateTimePickerDenpyoSakuseibiTo = new DateTimePicker();
            label8 = new Label();
            dateTimePickerDenpyoSakuseibiFr = new DateTimePicker();
            label21 = new Label();
            textBoxKingakuTo = new TextBox();
            label22 = new Label();
            textBoxKingakuFr = new TextBox();
            label20 = new Label();
            groupBoxUnit.SuspendLayout();
            SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(15, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 19);
            label2.TabIndex = 1;
            label2.Text = "売上No";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(15, 65);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(54, 19);
            label3.TabIndex = 7;
            label3.Text = "得意先";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(15, 37);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(73, 19);
            label4.TabIndex = 4;
            label4.Text = "プロジェクト";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(341, 118);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(39, 19);
            label5.TabIndex = 41;
            label5.Text = "備考";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(341, 146);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(69, 19);
            label6.TabIndex = 43;
            label6.Text = "社内備考";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(15, 93);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(54, 19);
            label13.TabIndex = 10;
            label13.Text = "担当者";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(15, 177);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(39, 19);
            label14.TabIndex = 19;
            label14.Text = "部署";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(15, 205);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(54, 19);
            label15.TabIndex = 22;
            label15.Text = "承認者";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(341, 93);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(69, 19);
            label16.TabIndex = 37;
            label16.Text = "承認日時";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(341, 9);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(54, 19);
            label18.TabIndex = 25;
            label18.Text = "売上日";
            // 
            // textBoxUriageNoFr
            // 
            textBoxUriageNoFr.ImeMode = ImeMode.Disable;
            textBoxUriageNoFr.Location = new System.Drawing.Point(103, 6);
            textBoxUriageNoFr.MaxLength = 10;
            textBoxUriageNoFr.Name = "textBoxUriageNoFr";
            textBoxUriageNoFr.Size = new System.Drawing.Size(100, 27);
            textBoxUriageNoFr.TabIndex = 1;
            textBoxUriageNoFr.TextAlign = HorizontalAlignment.Right;
            textBoxUriageNoFr.WordWrap = false;
            // 
            // textBoxTokuisakiCd
            // 
            textBoxTokuisakiCd.ImeMode = ImeMode.NoControl;
            textBoxTokuisakiCd.Location = new System.Drawing.Point(103, 62);
            textBoxTokuisakiCd.MaxLength = 20;
            textBoxTokuisakiCd.Name = "textBoxTokuisakiCd";
            textBoxTokuisakiCd.Size = new System.Drawing.Size(175, 27);
            textBoxTokuisakiCd.TabIndex = 8;
            textBoxTokuisakiCd.WordWrap = false;
            // 
            // textBoxProjectCd
            // 
            textBoxProjectCd.ImeMode = ImeMode.NoControl;
            textBoxProjectCd.Location = new System.Drawing.Point(103, 34);
            textBoxProjectCd.MaxLength = 40;
            textBoxProjectCd.Name = "textBoxProjectCd";
            textBoxProjectCd.Size = new System.Drawing.Size(175, 27);
            textBoxProjectCd.TabIndex = 5;
            textBoxProjectCd.WordWrap = false;
            // 
            // textBoxBiko
            // 
            textBoxBiko.ImeMode = ImeMode.Hiragana;
            textBoxBiko.Location = new System.Drawing.Point(435, 115);
            textBoxBiko.MaxLength = 200;
            textBoxBiko.Name = "textBoxBiko";
            textBoxBiko.Size = new System.Drawing.Size(386, 27);
            textBoxBiko.TabIndex = 42;
            textBoxBiko.WordWrap = false;
            // 
            // textBoxShanaiBiko
            // 
            textBoxShanaiBiko.ImeMode = ImeMode.Hiragana;
            textBoxShanaiBiko.Location = new System.Drawing.Point(435, 143);
            textBoxShanaiBiko.MaxLength = 200;
            textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            textBoxShanaiBiko.Size = new System.Drawing.Size(386, 27);
            textBoxShanaiBiko.TabIndex = 44;
            textBoxShanaiBiko.WordWrap = false;
            // 
            // dateTimePickerUriagebiFr
            // 
            dateTimePickerUriagebiFr.ImeMode = ImeMode.Disable;
            dateTimePickerUriagebiFr.Location = new System.Drawing.Point(435, 3);
            dateTimePickerUriagebiFr.Name = "dateTimePickerUriagebiFr";
            dateTimePickerUriagebiFr.Size = new System.Drawing.Size(175, 27);
            dateTimePickerUriagebiFr.TabIndex = 26;
            // 
            // textBoxtantoshaid
            // 
            textBoxtantoshaid.ImeMode = ImeMode.NoControl;
            textBoxtantoshaid.Location = new System.Drawing.Point(103, 90);
            textBoxtantoshaid.MaxLength = 20;
            textBoxtantoshaid.Name = "textBoxtantoshaid";
            textBoxtantoshaid.Size = new System.Drawing.Size(175, 27);
            textBoxtantoshaid.TabIndex = 11;
            textBoxtantoshaid.WordWrap = false;
            // 
            // textBoxBushoCd
            // 
            textBoxBushoCd.ImeMode = ImeMode.NoControl;
            textBoxBushoCd.Location = new System.Drawing.Point(103, 174);
            textBoxBushoCd.MaxLength = 20;
            textBoxBushoCd.Name = "textBoxBushoCd";
            textBoxBushoCd.Size = new System.Drawing.Size(175, 27);
            textBoxBushoCd.TabIndex = 20;
            textBoxBushoCd.WordWrap = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(205, 11);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(24, 19);
            label1.TabIndex = 2;
            label1.Text = "～";
            // 
            // textBoxUriageNoTo
            // 
            textBoxUriageNoTo.ImeMode = ImeMode.Disable;
            textBoxUriageNoTo.Location = new System.Drawing.Point(235, 6);
            textBoxUriageNoTo.MaxLength = 10;
            textBoxUriageNoTo.Name = "textBoxUriageNoTo";
            textBoxUriageNoTo.Size = new System.Drawing.Size(100, 27);
            textBoxUriageNoTo.TabIndex = 3;
            textBoxUriageNoTo.TextAlign = HorizontalAlignment.Right;
            textBoxUriageNoTo.WordWrap = false;
            // 
            // textBoxShoninshaCd
            // 
            textBoxShoninshaCd.ImeMode = ImeMode.NoControl;
            textBoxShoninshaCd.Location = new System.Drawing.Point(103, 202);
            textBoxShoninshaCd.MaxLength = 20;
            textBoxShoninshaCd.Name = "textBoxShoninshaCd";
            textBoxShoninshaCd.Size = new System.Drawing.Size(175, 27);
            textBoxShoninshaCd.TabIndex = 23;
            textBoxShoninshaCd.WordWrap = false;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(616, 9);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(24, 19);
            label7.TabIndex = 27;
            label7.Text = "～";
            // 
            // dateTimePickerUriagebiTo
            // 
            dateTimePickerUriagebiTo.ImeMode = ImeMode.Disable;
            dateTimePickerUriagebiTo.Location = new System.Drawing.Point(646, 3);
            dateTimePickerUriagebiTo.Name = "dateTimePickerUriagebiTo";
            dateTimePickerUriagebiTo.Size = new System.Drawing.Size(175, 27);
            dateTimePickerUriagebiTo.TabIndex = 28;
            // 
            // dateTimePickerShoninbiTo
            // 
            dateTimePickerShoninbiTo.ImeMode = ImeMode.Disable;
            dateTimePickerShoninbiTo.Location = new System.Drawing.Point(646, 87);
            dateTimePickerShoninbiTo.Name = "dateTimePickerShoninbiTo";
            dateTimePickerShoninbiTo.Size = new System.Drawing.Size(175, 27);
            dateTimePickerShoninbiTo.TabIndex = 40;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(616, 93);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(24, 19);
            label9.TabIndex = 39;
            label9.Text = "～";
            // 
            // dateTimePickerShoninbiFr
            // 
            dateTimePickerShoninbiFr.ImeMode = ImeMode.Disable;
            dateTimePickerShoninbiFr.Location = new System.Drawing.Point(435, 87);
            dateTimePickerShoninbiFr.Name = "dateTimePickerShoninbiFr";
            dateTimePickerShoninbiFr.Size = new System.Drawing.Size(175, 27);
            dateTimePickerShoninbiFr.TabIndex = 38;
            // 
            // groupBoxUnit
            // 
            groupBoxUnit.Controls.Add(radioButtonMeisai);
            groupBoxUnit.Controls.Add(radioButtonDenpyo);
            groupBoxUnit.Location = new System.Drawing.Point(345, 204);
            groupBoxUnit.Name = "groupBoxUnit";
            groupBoxUnit.Size = new System.Drawing.Size(227, 55);
            groupBoxUnit.TabIndex = 55;
            groupBoxUnit.TabStop = false;
            groupBoxUnit.Text = "出力単位";
            // 
            // radioButtonMeisai
            // 
            radioButtonMeisai.AutoSize = true;
            radioButtonMeisai.Location = new System.Drawing.Point(113, 26);
            radioButtonMeisai.Name = "radioButtonMeisai";
            radioButtonMeisai.Size = new System.Drawing.Size(87, 23);
            radioButtonMeisai.TabIndex = 1;
            radioButtonMeisai.TabStop = true;
            radioButtonMeisai.Text = "明細単位";
            radioButtonMeisai.UseVisualStyleBackColor = true;
            // 
            // radioButtonDenpyo
            // 
            radioButtonDenpyo.AutoSize = true;
            radioButtonDenpyo.Location = new System.Drawing.Point(12, 25);
            radioButtonDenpyo.Name = "radioButtonDenpyo";
            radioButtonDenpyo.Size = new System.Drawing.Size(87, 23);
            radioButtonDenpyo.TabIndex = 0;
            radioButtonDenpyo.TabStop = true;
            radioButtonDenpyo.Text = "伝票単位";
            radioButtonDenpyo.UseVisualStyleBackColor = true;
            // 
            // textBoxDenpyoKoshinshaId
            // 
            textBoxDenpyoKoshinshaId.ImeMode = ImeMode.NoControl;
            textBoxDenpyoKoshinshaId.Location = new System.Drawing.Point(103, 146);
            textBoxDenpyoKoshinshaId.MaxLength = 20;
            textBoxDenpyoKoshinshaId.Name = "textBoxDenpyoKoshinshaId";
            textBoxDenpyoKoshinshaId.Size = new System.Drawing.Size(175, 27);
            textBoxDenpyoKoshinshaId.TabIndex = 17;
            textBoxDenpyoKoshinshaId.WordWrap = false;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(15, 149);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(84, 19);
            label17.TabIndex = 16;
            label17.Text = "伝票更新者";
            // 
            // textBoxDenpyoSakuseishaId
            // 
            textBoxDenpyoSakuseishaId.ImeMode = ImeMode.NoControl;
            textBoxDenpyoSakuseishaId.Location = new System.Drawing.Point(103, 118);
            textBoxDenpyoSakuseishaId.MaxLength = 20;
            textBoxDenpyoSakuseishaId.Name = "textBoxDenpyoSakuseishaId";
            textBoxDenpyoSakuseishaId.Size = new System.Drawing.Size(175, 27);
            textBoxDenpyoSakuseishaId.TabIndex = 14;
            textBoxDenpyoSakuseishaId.WordWrap = false;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(15, 121);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(84, 19);
            label12.TabIndex = 13;
            label12.Text = "伝票作成者";
            // 
            // dateTimePickerDenpyoKoshinbiTo
            // 
            dateTimePickerDenpyoKoshinbiTo.ImeMode = ImeMode.Disable;
            dateTimePickerDenpyoKoshinbiTo.Location = new System.Drawing.Point(646, 59);
            dateTimePickerDenpyoKoshinbiTo.Name = "dateTimePickerDenpyoKoshinbiTo";
            dateTimePickerDenpyoKoshinbiTo.Size = new System.Drawing.Size(175, 27);
            dateTimePickerDenpyoKoshinbiTo.TabIndex = 36;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(616, 65);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(24, 19);
            label10.TabIndex = 35;
            label10.Text = "～";
            // 
            // dateTimePickerDenpyoKoshinbiFr
            // 
            dateTimePickerDenpyoKoshinbiFr.ImeMode = ImeMode.Disable;
            dateTimePickerDenpyoKoshinbiFr.Location = new System.Drawing.Point(435, 59);
            dateTimePickerDenpyoKoshinbiFr.Name = "dateTimePickerDenpyoKoshinbiFr";
            dateTimePickerDenpyoKoshinbiFr.Size = new System.Drawing.Size(175, 27);
            dateTimePickerDenpyoKoshinbiFr.TabIndex = 34;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(341, 65);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(84, 19);
            label11.TabIndex = 33;
            label11.Text = "伝票更新日";
            // 
            // dateTimePickerDenpyoSakuseibiTo
            // 
            dateTimePickerDenpyoSakuseibiTo.ImeMode = ImeMode.Disable;
            dateTimePickerDenpyoSakuseibiTo.Location = new System.Drawing.Point(646, 31);
            dateTimePickerDenpyoSakuseibiTo.Name = "dateTimePickerDenpyoSakuseibiTo";
            dateTimePickerDenpyoSakuseibiTo.Size = new System.Drawing.Size(175, 27);
            dateTimePickerDenpyoSakuseibiTo.TabIndex = 32;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(616, 37);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(24, 19);
            label8.TabIndex = 31;
            label8.Text = "～";
            // 
            // dateTimePickerDenpyoSakuseibiFr
            // 
            dateTimePickerDenpyoSakuseibiFr.ImeMode = ImeMode.Disable;
            dateTimePickerDenpyoSakuseibiFr.Location = new System.Drawing.Point(435, 31);
            dateTimePickerDenpyoSakuseibiFr.Name = "dateTimePickerDenpyoSakuseibiFr";
            dateTimePickerDenpyoSakuseibiFr.Size = new System.Drawing.Size(175, 27);
            dateTimePickerDenpyoSakuseibiFr.TabIndex = 30;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(341, 37);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(84, 19);
            label21.TabIndex = 29;
            label21.Text = "伝票作成日";
            // 
            // textBoxKingakuTo
            // 
            textBoxKingakuTo.ImeMode = ImeMode.Disable;
            textBoxKingakuTo.Location = new System.Drawing.Point(646, 171);
            textBoxKingakuTo.MaxLength = 200;
            textBoxKingakuTo.Name = "textBoxKingakuTo";
            textBoxKingakuTo.Size = new System.Drawing.Size(175, 27);
            textBoxKingakuTo.TabIndex = 54;
            textBoxKingakuTo.TextAlign = HorizontalAlignment.Right;
            textBoxKingakuTo.WordWrap = false;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(616, 174);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(24, 19);
            label22.TabIndex = 53;
            label22.Text = "～";
            // 
            // textBoxKingakuFr
            // 
            textBoxKingakuFr.ImeMode = ImeMode.Disable;
            textBoxKingakuFr.Location = new System.Drawing.Point(435, 171);
            textBoxKingakuFr.MaxLength = 200;
            textBoxKingakuFr.Name = "textBoxKingakuFr";
            textBoxKingakuFr.Size = new System.Drawing.Size(175, 27);
            textBoxKingakuFr.TabIndex = 52;
            textBoxKingakuFr.TextAlign = HorizontalAlignment.Right;
            textBoxKingakuFr.WordWrap = false;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(341, 174);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(39, 19);
            label20.TabIndex = 51;
            label20.Text = "金額";
            // 
            // HeaderProofListUriage
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(textBoxKingakuTo);
            Controls.Add(label22);
            Controls.Add(textBoxKingakuFr);
            Controls.Add(label20);
            Controls.Add(dateTimePickerDenpyoKoshinbiTo);
            Controls.Add(label10);
            Controls.Add(dateTimePickerDenpyoKoshinbiFr);
            Controls.Add(label11);
            Controls.Add(dateTimePickerDenpyoSakuseibiTo);
            Controls.Add(label8);
            Controls.Add(dateTimePickerDenpyoSakuseibiFr);
            Controls.Add(label21);
            Controls.Add(textBoxDenpyoKoshinshaId);
            Controls.Add(label17);
            Controls.Add(textBoxDenpyoSakuseishaId);
            Controls.Add(label12);
            Controls.Add(groupBoxUnit);
            Controls.Add(dateTimePickerShoninbiTo);
            Controls.Add(label9);
            Controls.Add(dateTimePickerShoninbiFr);
            Controls.Add(dateTimePickerUriagebiTo);
            Controls.Add(label7);
            Controls.Add(textBoxShoninshaCd);
            Controls.Add(textBoxUriageNoTo);
            Controls.Add(label1);
            Controls.Add(textBoxBushoCd);
            Controls.Add(textBoxtantoshaid);
            Controls.Add(dateTimePickerUriagebiFr);
            Controls.Add(textBoxShanaiBiko);
            Controls.Add(textBoxBiko);
            Controls.Add(textBoxProjectCd);
            Controls.Add(textBoxTokuisakiCd);
            Controls.Add(textBoxUriageNoFr);
            Controls.Add(label18);
            Controls.Add(label15);
            Controls.Add(label16);
            Controls.Add(label14);
            Controls.Add(label13);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label4);
            Controls.Add(label3);
            Controls.Add(label2);
            Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            Name = "HeaderProofListUriage";
            Size = new System.Drawing.Size(846, 268);
            Load += HeaderProofListJuchu_Load;
            groupBoxUnit.ResumeLayout(false);
            groupBoxUnit.PerformLayout();
            ResumeLayout(false);
            PerformLayout();

        }
        #endregion
    }
}
