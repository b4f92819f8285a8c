/*
 * A WinForms user control that only lays out filter inputs: from/to pairs of text boxes and date
 * pickers with "～" labels between them, single code boxes, two remark boxes, and a group of three
 * output-unit radio buttons. Every input is a public field, so code outside the control reads and
 * sets the values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CALLEMEX
{
	/// <summary>
	/// 発注証明(一覧)用ヘッダー
	/// </summary>
	public class HeaderProofListHatchusho : UserControl
    {
        /// <summary>
        /// Disposed only when non-null; InitializeComponent never assigns it.
        /// </summary>
        private IContainer components;
        public TextBox textBoxHatchuNoFr;
        public TextBox textBoxShiiresakiCd;
        public TextBox textBoxBiko;
        public TextBox textBoxShanaiBiko;
        public DateTimePicker dateTimePickerHatchubiFr;
        public TextBox textBoxTantoshaId;
        public TextBox textBoxBushoCd;
        public DateTimePicker dateTimePickerDenpyoSakuseibiFr;
        public TextBox textBoxHatchuNoTo;
        public TextBox textBoxShoninshaCd;
        public DateTimePicker dateTimePickerHatchubiTo;
        public DateTimePicker dateTimePickerDenpyoSakuseibiTo;
        public DateTimePicker dateTimePickerShoninbiTo;
        public DateTimePicker dateTimePickerShoninbiFr;
        private GroupBox groupBoxUnit;
        public Label label1;
        public Label label7;
        public Label label8;
        public Label label9;
        /// <summary>
        /// The three radio buttons share groupBoxUnit, so selecting one clears the others; none is
        /// checked at setup.
        /// </summary>
        public RadioButton radioButtonMeisai;
        public RadioButton radioButtonDenpyo;
        public Label label2;
        public Label label3;
        public Label label5;
        public Label label6;
        public Label label13;
        public Label label14;
        public Label label15;
        public Label label16;
        public Label label18;
        public Label label21;
        public DateTimePicker dateTimePickerDenpyoKoshinbiTo;
        public Label label10;
        public DateTimePicker dateTimePickerDenpyoKoshinbiFr;
        public Label label11;
        public TextBox textBoxDenpyoSakuseishaId;
        public Label label12;
        public TextBox textBoxDenpyoKoshinshaId;
        public Label label17;
        public RadioButton radioButtonMeisaiUchiwake;
        public TextBox textBoxHatchushoNoTo;
        public Label label4;
        public TextBox textBoxHatchushoNoFr;
        public Label label19;

        public TextBox textBoxChokusoTorihikisakiCd;
        public Label label20;
        public TextBox textBoxKingakuTo;
        public Label label22;
        public TextBox textBoxKingakuFr;
        public Label label23; 
        public HeaderProofListHatchusho()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Disposes components before the base class releases the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Layout is suspended while controls are created and placed, then resumed once. Number and
        /// amount boxes disable the IME and right-align their text, while the remark boxes open in
        /// Hiragana IME and accept up to 200 characters.
        /// </summary>
        private void InitializeComponent()
        {
            label2 = new Label();
            label3 = new Label();
            label5 = new Label();
            label6 = new Label();
            label13 = new Label();
            label14 = new Label();
            label15 = new Label();
            label16 = new Label();
            label18 = new Label();
            textBoxHatchuNoFr = new TextBox();
            textBoxShiiresakiCd = new TextBox();
            textBoxBiko = new TextBox();
            textBoxShanaiBiko = new TextBox();
            dateTimePickerHatchubiFr = new DateTimePicker();
            textBoxTantoshaId = new TextBox();
            textBoxBushoCd = new TextBox();
            dateTimePickerDenpyoSakuseibiFr = new DateTimePicker();
            label21 = new Label();
            label1 = new Label();
            textBoxHatchuNoTo = new TextBox();
            textBoxShoninshaCd = new TextBox();
            label7 = new Label();
            dateTimePickerHatchubiTo = new DateTimePicker();
            dateTimePickerDenpyoSakuseibiTo = new DateTimePicker();
            label8 = new Label();
            dateTimePickerShoninbiTo = new DateTimePicker();
            label9 = new Label();
            dateTimePickerShoninbiFr = new DateTimePicker();
            groupBoxUnit = new GroupBox();
            radioButtonMeisaiUchiwake = new RadioButton();
            radioButtonMeisai = new RadioButton();
            radioButtonDenpyo = new RadioButton();
            dateTimePickerDenpyoKoshinbiTo = new DateTimePicker();
            label10 = new Label();
            dateTimePickerDenpyoKoshinbiFr = new DateTimePicker();
            label11 = new Label();
            textBoxDenpyoSakuseishaId = new TextBox();
            label12 = new Label();
            textBoxDenpyoKoshinshaId = new TextBox();
            label17 = new Label();
            textBoxHatchushoNoTo = new TextBox();
            label4 = new Label();
            textBoxHatchushoNoFr = new TextBox();
            label19 = new Label();
            textBoxChokusoTorihikisakiCd = new TextBox();
            label20 = new Label();
            textBoxKingakuTo = new TextBox();
            label22 = new Label();
            textBoxKingakuFr = new TextBox();
            label23 = new Label();
            groupBoxUnit.SuspendLayout();
            SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new Point(15, 34);
            label2.Name = "label2";
            label2.Size = new Size(59, 19);
            label2.TabIndex = 4;
            label2.Text = "発注No";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new Point(15, 62);
            label3.Name = "label3";
            label3.Size = new Size(54, 19);
            label3.TabIndex = 8;
            label3.Text = "仕入先";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new Point(348, 118);
            label5.Name = "label5";
            label5.Size = new Size(39, 19);
            label5.TabIndex = 45;
            label5.Text = "備考";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new Point(348, 146);
            label6.Name = "label6";
            label6.Size = new Size(69, 19);
            label6.TabIndex = 47;
            label6.Text = "社内備考";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new Point(15, 90);
            label13.Name = "label13";
            label13.Size = new Size(54, 19);
            label13.TabIndex = 11;
            label13.Text = "担当者";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new Point(15, 174);
            label14.Name = "label14";
            label14.Size = new Size(39, 19);
            label14.TabIndex = 20;
            label14.Text = "部署";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new Point(15, 202);
            label15.Name = "label15";
            label15.Size = new Size(54, 19);
            label15.TabIndex = 23;
            label15.Text = "承認者";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new Point(348, 93);
            label16.Name = "label16";
            label16.Size = new Size(69, 19);
            label16.TabIndex = 41;
            label16.Text = "承認日時";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new Point(348, 15);
            label18.Name = "label18";
            label18.Size = new Size(54, 19);
            label18.TabIndex = 29;
            label18.Text = "発注日";
            // 
            // textBoxHatchuNoFr
            // 
            textBoxHatchuNoFr.ImeMode = ImeMode.Disable;
            textBoxHatchuNoFr.Location = new Point(103, 31);
            textBoxHatchuNoFr.MaxLength = 10;
            textBoxHatchuNoFr.Name = "textBoxHatchuNoFr";
            textBoxHatchuNoFr.Size = new Size(100, 27);
            textBoxHatchuNoFr.TabIndex = 5;
            textBoxHatchuNoFr.TextAlign = HorizontalAlignment.Right;
            textBoxHatchuNoFr.WordWrap = false;
            // 
            // textBoxShiiresakiCd
            // 
            textBoxShiiresakiCd.ImeMode = ImeMode.NoControl;
            textBoxShiiresakiCd.Location = new Point(103, 59);
            textBoxShiiresakiCd.MaxLength = 20;
            textBoxShiiresakiCd.Name = "textBoxShiiresakiCd";
            textBoxShiiresakiCd.Size = new Size(175, 27);
            textBoxShiiresakiCd.TabIndex = 9;
            textBoxShiiresakiCd.WordWrap = false;
            // 
            // textBoxBiko
            // 
            textBoxBiko.ImeMode = ImeMode.Hiragana;
            textBoxBiko.Location = new Point(465, 117);
            textBoxBiko.MaxLength = 200;
            textBoxBiko.Name = "textBoxBiko";
            textBoxBiko.Size = new Size(386, 27);
            textBoxBiko.TabIndex = 46;
            textBoxBiko.WordWrap = false;
            // 
            // textBoxShanaiBiko
            // 
            textBoxShanaiBiko.ImeMode = ImeMode.Hiragana;
            textBoxShanaiBiko.Location = new Point(465, 145);
            textBoxShanaiBiko.MaxLength = 200;
            textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            textBoxShanaiBiko.Size = new Size(386, 27);
            textBoxShanaiBiko.TabIndex = 48;
            textBoxShanaiBiko.WordWrap = false;
            // 
            // dateTimePickerHatchubiFr
            // 
            dateTimePickerHatchubiFr.ImeMode = ImeMode.Disable;
            dateTimePickerHatchubiFr.Location = new Point(465, 5);
            dateTimePickerHatchubiFr.Name = "dateTimePickerHatchubiFr";
            dateTimePickerHatchubiFr.Size = new Size(175, 27);
            dateTimePickerHatchubiFr.TabIndex = 30;
            // 
            // textBoxTantoshaId
            // 
            textBoxTantoshaId.ImeMode = ImeMode.NoControl;
            textBoxTantoshaId.Location = new Point(103, 87);
            textBoxTantoshaId.MaxLength = 20;
            textBoxTantoshaId.Name = "textBoxTantoshaId";
            textBoxTantoshaId.Size = new Size(175, 27);
            textBoxTantoshaId.TabIndex = 12;
            textBoxTantoshaId.WordWrap = false;
            // 
            // textBoxBushoCd
            // 
            textBoxBushoCd.ImeMode = ImeMode.NoControl;
            textBoxBushoCd.Location = new Point(103, 171);
            textBoxBushoCd.MaxLength = 20;
            textBoxBushoCd.Name = "textBoxBushoCd";
            textBoxBushoCd.Size = new Size(175, 27);
            textBoxBushoCd.TabIndex = 21;
            textBoxBushoCd.WordWrap = false;
            // 
            // dateTimePickerDenpyoSakuseibiFr
            // 
            dateTimePickerDenpyoSakuseibiFr.ImeMode = ImeMode.Disable;
            dateTimePickerDenpyoSakuseibiFr.Location = new Point(465, 33);
            dateTimePickerDenpyoSakuseibiFr.Name = "dateTimePickerDenpyoSakuseibiFr";
            dateTimePickerDenpyoSakuseibiFr.Size = new Size(175, 27);
            dateTimePickerDenpyoSakuseibiFr.TabIndex = 34;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new Point(348, 37);
            label21.Name = "label21";
            label21.Size = new Size(84, 19);
            label21.TabIndex = 33;
            label21.Text = "伝票作成日";
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new Point(205, 36);
            label1.Name = "label1";
            label1.Size = new Size(24, 19);
            label1.TabIndex = 6;
            label1.Text = "～";
            // 
            // textBoxHatchuNoTo
            // 
            textBoxHatchuNoTo.ImeMode = ImeMode.Disable;
            textBoxHatchuNoTo.Location = new Point(235, 31);
            textBoxHatchuNoTo.MaxLength = 10;
            textBoxHatchuNoTo.Name = "textBoxHatchuNoTo";
            textBoxHatchuNoTo.Size = new Size(100, 27);
            textBoxHatchuNoTo.TabIndex = 7;
            textBoxHatchuNoTo.TextAlign = HorizontalAlignment.Right;
            textBoxHatchuNoTo.WordWrap = false;
            // 
            // textBoxShoninshaCd
            // 
            textBoxShoninshaCd.ImeMode = ImeMode.NoControl;
            textBoxShoninshaCd.Location = new Point(103, 199);
            textBoxShoninshaCd.MaxLength = 20;
            textBoxShoninshaCd.Name = "textBoxShoninshaCd";
            textBoxShoninshaCd.Size = new Size(175, 27);
            textBoxShoninshaCd.TabIndex = 24;
            textBoxShoninshaCd.WordWrap = false;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new Point(646, 11);
            label7.Name = "label7";
            label7.Size = new Size(24, 19);
            label7.TabIndex = 31;
            label7.Text = "～";
            // 
            // dateTimePickerHatchubiTo
            // 
            dateTimePickerHatchubiTo.ImeMode = ImeMode.Disable;
            dateTimePickerHatchubiTo.Location = new Point(676, 5);
            dateTimePickerHatchubiTo.Name = "dateTimePickerHatchubiTo";
            dateTimePickerHatchubiTo.Size = new Size(175, 27);
            dateTimePickerHatchubiTo.TabIndex = 32;
            // 
            // dateTimePickerDenpyoSakuseibiTo
            // 
            dateTimePickerDenpyoSakuseibiTo.ImeMode = ImeMode.Disable;
            dateTimePickerDenpyoSakuseibiTo.Location = new Point(676, 33);
            dateTimePickerDenpyoSakuseibiTo.Name = "dateTimePickerDenpyoSakuseibiTo";
            dateTimePickerDenpyoSakuseibiTo.Size = new Size(175, 27);
            dateTimePickerDenpyoSakuseibiTo.TabIndex = 36;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new Point(646, 39);
            label8.Name = "label8";
            label8.Size = new Size(24, 19);
            label8.TabIndex = 35;
            label8.Text = "～";
            // 
            // dateTimePickerShoninbiTo
            // 
            dateTimePickerShoninbiTo.ImeMode = ImeMode.Disable;
            dateTimePickerShoninbiTo.Location = new Point(676, 89);
            dateTimePickerShoninbiTo.Name = "dateTimePickerShoninbiTo";
            dateTimePickerShoninbiTo.Size = new Size(175, 27);
            dateTimePickerShoninbiTo.TabIndex = 44;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new Point(646, 95);
            label9.Name = "label9";
            label9.Size = new Size(24, 19);
            label9.TabIndex = 43;
            label9.Text = "～";
            // 
            // dateTimePickerShoninbiFr
            // 
            dateTimePickerShoninbiFr.ImeMode = ImeMode.Disable;
            dateTimePickerShoninbiFr.Location = new Point(465, 89);
            dateTimePickerShoninbiFr.Name = "dateTimePickerShoninbiFr";
            dateTimePickerShoninbiFr.Size = new Size(175, 27);
            dateTimePickerShoninbiFr.TabIndex = 42;
            // 
            // groupBoxUnit
            // 
            groupBoxUnit.Controls.Add(radioButtonMeisaiUchiwake);
            groupBoxUnit.Controls.Add(radioButtonMeisai);
            groupBoxUnit.Controls.Add(radioButtonDenpyo);
            groupBoxUnit.Location = new Point(352, 202);
            groupBoxUnit.Name = "groupBoxUnit";
            groupBoxUnit.Size = new Size(373, 51);
            groupBoxUnit.TabIndex = 55;
            groupBoxUnit.TabStop = false;
            groupBoxUnit.Text = "出力単位";
            // 
            // radioButtonMeisaiUchiwake
            // 
            radioButtonMeisaiUchiwake.AutoSize = true;
            radioButtonMeisaiUchiwake.Location = new Point(244, 20);
            radioButtonMeisaiUchiwake.Name = "radioButtonMeisaiUchiwake";
            radioButtonMeisaiUchiwake.Size = new Size(117, 23);
            radioButtonMeisaiUchiwake.TabIndex = 2;
            radioButtonMeisaiUchiwake.TabStop = true;
            radioButtonMeisaiUchiwake.Text = "明細内訳単位";
            radioButtonMeisaiUchiwake.UseVisualStyleBackColor = true;
            // 
            // radioButtonMeisai
            // 
            radioButtonMeisai.AutoSize = true;
            radioButtonMeisai.Location = new Point(125, 20);
            radioButtonMeisai.Name = "radioButtonMeisai";
            radioButtonMeisai.Size = new Size(87, 23);
            radioButtonMeisai.TabIndex = 1;
            radioButtonMeisai.TabStop = true;
            radioButtonMeisai.Text = "明細単位";
            radioButtonMeisai.UseVisualStyleBackColor = true;
            // 
            // radioButtonDenpyo
            // 
            radioButtonDenpyo.AutoSize = true;
            radioButtonDenpyo.Location = new Point(12, 20);
            radioButtonDenpyo.Name = "radioButtonDenpyo";
            radioButtonDenpyo.Size = new Size(87, 23);
            radioButtonDenpyo.TabIndex = 0;
            radioButtonDenpyo.TabStop = true;
            radioButtonDenpyo.Text = "伝票単位";
            radioButtonDenpyo.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerDenpyoKoshinbiTo
            // 
            dateTimePickerDenpyoKoshinbiTo.ImeMode = ImeMode.Disable;
            dateTimePickerDenpyoKoshinbiTo.Location = new Point(676, 61);
            dateTimePickerDenpyoKoshinbiTo.Name = "dateTimePickerDenpyoKoshinbiTo";
            dateTimePickerDenpyoKoshinbiTo.Size = new Size(175, 27);
            dateTimePickerDenpyoKoshinbiTo.TabIndex = 40;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new Point(646, 67);
            label10.Name = "label10";
            label10.Size = new Size(24, 19);
            label10.TabIndex = 39;
            label10.Text = "～";
            // 
            // dateTimePickerDenpyoKoshinbiFr
            // 
            dateTimePickerDenpyoKoshinbiFr.ImeMode = ImeMode.Disable;
            dateTimePickerDenpyoKoshinbiFr.Location = new Point(465, 61);
            dateTimePickerDenpyoKoshinbiFr.Name = "dateTimePickerDenpyoKoshinbiFr";
            dateTimePickerDenpyoKoshinbiFr.Size = new Size(175, 27);
            dateTimePickerDenpyoKoshinbiFr.TabIndex = 38;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new Point(348, 65);
            label11.Name = "label11";
            label11.Size = new Size(84, 19);
            label11.TabIndex = 37;
            label11.Text = "伝票更新日";
            // 
            // textBoxDenpyoSakuseishaId
            // 
            textBoxDenpyoSakuseishaId.ImeMode = ImeMode.NoControl;
            textBoxDenpyoSakuseishaId.Location = new Point(103, 115);
            textBoxDenpyoSakuseishaId.MaxLength = 20;
            textBoxDenpyoSakuseishaId.Name = "textBoxDenpyoSakuseishaId";
            textBoxDenpyoSakuseishaId.Size = new Size(175, 27);
            textBoxDenpyoSakuseishaId.TabIndex = 15;
            textBoxDenpyoSakuseishaId.WordWrap = false;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new Point(15, 118);
            label12.Name = "label12";
            label12.Size = new Size(84, 19);
            label12.TabIndex = 14;
            label12.Text = "伝票作成者";
            // 
            // textBoxDenpyoKoshinshaId
            // 
            textBoxDenpyoKoshinshaId.ImeMode = ImeMode.NoControl;
            textBoxDenpyoKoshinshaId.Location = new Point(103, 143);
            textBoxDenpyoKoshinshaId.MaxLength = 20;
            textBoxDenpyoKoshinshaId.Name = "textBoxDenpyoKoshinshaId";
            textBoxDenpyoKoshinshaId.Size = new Size(175, 27);
            textBoxDenpyoKoshinshaId.TabIndex = 18;
            textBoxDenpyoKoshinshaId.WordWrap = false;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new Point(15, 146);
            label17.Name = "label17";
            label17.Size = new Size(84, 19);
            label17.TabIndex = 17;
            label17.Text = "伝票更新者";
            // 
            // textBoxHatchushoNoTo
            // 
            textBoxHatchushoNoTo.ImeMode = ImeMode.Disable;
            textBoxHatchushoNoTo.Location = new Point(235, 3);
            textBoxHatchushoNoTo.MaxLength = 10;
            textBoxHatchushoNoTo.Name = "textBoxHatchushoNoTo";
            textBoxHatchushoNoTo.Size = new Size(100, 27);
            textBoxHatchushoNoTo.TabIndex = 3;
            textBoxHatchushoNoTo.TextAlign = HorizontalAlignment.Right;
            textBoxHatchushoNoTo.WordWrap = false;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new Point(205, 8);
            label4.Name = "label4";
            label4.Size = new Size(24, 19);
            label4.TabIndex = 2;
            label4.Text = "～";
            // 
            // textBoxHatchushoNoFr
            // 
            textBoxHatchushoNoFr.ImeMode = ImeMode.Disable;
            textBoxHatchushoNoFr.Location = new Point(103, 3);
            textBoxHatchushoNoFr.MaxLength = 10;
            textBoxHatchushoNoFr.Name = "textBoxHatchushoNoFr";
            textBoxHatchushoNoFr.Size = new Size(100, 27);
            textBoxHatchushoNoFr.TabIndex = 1;
            textBoxHatchushoNoFr.TextAlign = HorizontalAlignment.Right;
            textBoxHatchushoNoFr.WordWrap = false;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new Point(15, 6);
            label19.Name = "label19";
            label19.Size = new Size(74, 19);
            label19.TabIndex = 0;
            label19.Text = "発注書No";
            // 
            // textBoxChokusoTorihikisakiCd
            // 
            textBoxChokusoTorihikisakiCd.ImeMode = ImeMode.NoControl;
            textBoxChokusoTorihikisakiCd.Location = new Point(103, 227);
            textBoxChokusoTorihikisakiCd.MaxLength = 20;
            textBoxChokusoTorihikisakiCd.Name = "textBoxChokusoTorihikisakiCd";
            textBoxChokusoTorihikisakiCd.Size = new Size(175, 27);
            textBoxChokusoTorihikisakiCd.TabIndex = 27;
            textBoxChokusoTorihikisakiCd.WordWrap = false;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new Point(15, 230);
            label20.Name = "label20";
            label20.Size = new Size(84, 19);
            label20.TabIndex = 26;
            label20.Text = "直送取引先";
            // 
            // textBoxKingakuTo
            // 
            textBoxKingakuTo.ImeMode = ImeMode.Disable;
            textBoxKingakuTo.Location = new Point(676, 173);
            textBoxKingakuTo.MaxLength = 200;
            textBoxKingakuTo.Name = "textBoxKingakuTo";
            textBoxKingakuTo.Size = new Size(175, 27);
            textBoxKingakuTo.TabIndex = 54;
            textBoxKingakuTo.TextAlign = HorizontalAlignment.Right;
            textBoxKingakuTo.WordWrap = false;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new Point(646, 176);
            label22.Name = "label22";
            label22.Size = new Size(24, 19);
            label22.TabIndex = 53;
            label22.Text = "～";
            // 
            // textBoxKingakuFr
            // 
            textBoxKingakuFr.ImeMode = ImeMode.Disable;
            textBoxKingakuFr.Location = new Point(465, 173);
            textBoxKingakuFr.MaxLength = 200;
            textBoxKingakuFr.Name = "textBoxKingakuFr";
            textBoxKingakuFr.Size = new Size(175, 27);
            textBoxKingakuFr.TabIndex = 52;
            textBoxKingakuFr.TextAlign = HorizontalAlignment.Right;
            textBoxKingakuFr.WordWrap = false;
            // 
            // label23
            // 
            label23.AutoSize = true;
            label23.Location = new Point(348, 176);
            label23.Name = "label23";
            label23.Size = new Size(39, 19);
            label23.TabIndex = 51;
            label23.Text = "金額";
            // 
            // HeaderProofListHatchusho
            // 
            AutoScaleDimensions = new SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(textBoxKingakuTo);
            Controls.Add(label22);
            Controls.Add(textBoxKingakuFr);
            Controls.Add(label23);
            Controls.Add(textBoxChokusoTorihikisakiCd);
            Controls.Add(label20);
            Controls.Add(textBoxHatchushoNoTo);
            Controls.Add(label4);
            Controls.Add(textBoxHatchushoNoFr);
            Controls.Add(label19);
            Controls.Add(textBoxDenpyoKoshinshaId);
            Controls.Add(label17);
            Controls.Add(textBoxDenpyoSakuseishaId);
            Controls.Add(label12);
            Controls.Add(dateTimePickerDenpyoKoshinbiTo);
            Controls.Add(label10);
            Controls.Add(dateTimePickerDenpyoKoshinbiFr);
            Controls.Add(label11);
            Controls.Add(groupBoxUnit);
            Controls.Add(dateTimePickerShoninbiTo);
            Controls.Add(label9);
            Controls.Add(dateTimePickerShoninbiFr);
            Controls.Add(dateTimePickerDenpyoSakuseibiTo);
            Controls.Add(label8);
            Controls.Add(dateTimePickerHatchubiTo);
            Controls.Add(label7);
            Controls.Add(textBoxShoninshaCd);
            Controls.Add(textBoxHatchuNoTo);
            Controls.Add(label1);
            Controls.Add(dateTimePickerDenpyoSakuseibiFr);
            Controls.Add(label21);
            Controls.Add(textBoxBushoCd);
            Controls.Add(textBoxTantoshaId);
            Controls.Add(dateTimePickerHatchubiFr);
            Controls.Add(textBoxShanaiBiko);
            Controls.Add(textBoxBiko);
            Controls.Add(textBoxShiiresakiCd);
            Controls.Add(textBoxHatchuNoFr);
            Controls.Add(label18);
            Controls.Add(label15);
            Controls.Add(label16);
            Controls.Add(label14);
            Controls.Add(label13);
            Controls.Add(label6);
            Controls.Add(label5);
            Controls.Add(label3);
            Controls.Add(label2);
            Font = new Font("Meiryo UI", 11.25F, FontStyle.Regular, GraphicsUnit.Point, 128);
            Name = "HeaderProofListHatchusho";
            Size = new Size(992, 265);
            groupBoxUnit.ResumeLayout(false);
            groupBoxUnit.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }

    }
}
