/*
 * Builds a panel of search criteria for a payment (出金) proof list: code, ID and note boxes,
 * from/to ranges for numbers, dates and amounts, and a choice of voucher or detail output units.
 * Its controls are public fields, so the hosting form reads their values directly, and the control
 * itself runs no query or validation.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using Npgsql;

namespace CALLEMEX
{
    public class HeaderProofListShukkin : UserControl {
        private IContainer components;

        /// <summary>
        /// Every public control field stays null until InitializeComponent runs, so the host must
        /// construct this control before it reads any criterion.
        /// </summary>
        public HeaderProofListShukkin()
        {
            InitializeComponent();
        }

        #region "テキスト初期化処理"

        /// <summary>
        /// Range criteria come in Fr/To pairs with a ～ label between them; both number boxes take
        /// up to 10 characters, right-aligned, with the IME disabled.
        /// </summary>
        public TextBox textBoxShukkinNoFr;      // 出金No
        public TextBox textBoxShiiresakiCd;    // 仕入先
        public TextBox textBoxProjectCd;    // プロジェクト
        
        public TextBox textBoxBiko;  // 備考
        public TextBox textBoxShanaiBiko;  // 社内備考
        public DateTimePicker dateTimePickerShukkinbiFr; //出金日
        public TextBox textBoxTantoshaId; // 担当者
        public TextBox textBoxBushoCd;    // 部署

        public DateTimePicker dateTimePickerDenpyoSakuseibiFr; //伝票作成日
        public TextBox textBoxShukkinNoTo;          // 出金№
        public TextBox textBoxShoninshaCd;    // 承認者
        public DateTimePicker dateTimePickerShukkinbiTo;    //出金日
        public DateTimePicker dateTimePickerDenpyoSakuseibiTo;    //伝票作成日
        public DateTimePicker dateTimePickerShoninbiTo;    //承認日時
        public DateTimePicker dateTimePickerShoninbiFr;    //承認日時

        #endregion

        private GroupBox groupBoxUnit;
        public Label label1;
        public Label label7;
        public Label label8;
        public Label label9;
        /// <summary>
        /// Both buttons sit in groupBoxUnit, so checking one unchecks the other; neither is set
        /// Checked here, so both start unchecked.
        /// </summary>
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
        public Label label21;
        public DateTimePicker dateTimePickerDenpyoKoshinbiTo;
        public Label label10;
        public DateTimePicker dateTimePickerDenpyoKoshinbiFr;
        public Label label11;
        public TextBox textBoxDenpyoSakuseishaId;
        public Label label12;
        public TextBox textBoxDenpyoKoshinshaId;
        public Label label17;

        private void dateTimePickerMaukeNyukinYoteibiFr_ValueChanged(object sender, EventArgs e) {
        }

        private void label8_Click(object sender, EventArgs e) {
        }

        private void dateTimePickerMaukeNyukinYoteibiTo_ValueChanged(object sender, EventArgs e) {
        }

        private void HeaderProofListJuchu_Load(object sender, EventArgs e) {
        }

        /// <summary>
        /// Disposes the component container only on an explicit dispose when one exists, then lets
        /// the base class release the child controls.
        /// </summary>
        protected override void Dispose(bool disposing) {
            if (disposing && (components != null)) {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
                        
        #region "コンポーネント デザイナで生成されたコード"

        /// <summary> 
        /// デザイナ サポートに必要なメソッドです。このメソッドの内容を 
        /// コード エディタで変更しないでください。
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
            textBoxShukkinNoFr = new TextBox();
            textBoxShiiresakiCd = new TextBox();
            textBoxProjectCd = new TextBox();
            textBoxBiko = new TextBox();
            textBoxShanaiBiko = new TextBox();
            dateTimePickerShukkinbiFr = new DateTimePicker();
            textBoxTantoshaId = new TextBox();
            textBoxBushoCd = new TextBox();
            dateTimePickerDenpyoSakuseibiFr = new DateTimePicker();
            label21 = new Label();
            label1 = new Label();
            textBoxShukkinNoTo = new TextBox();
            textBoxShoninshaCd = new TextBox();
            label7 = new Label();
            dateTimePickerShukkinbiTo = new DateTimePicker();
            dateTimePickerDenpyoSakuseibiTo = new DateTimePicker();
            label8 = new Label();
            dateTimePickerShoninbiTo = new DateTimePicker();
            label9 = new Label();
            dateTimePickerShoninbiFr = new DateTimePicker();
            groupBoxUnit = new GroupBox();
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
            label2.TabIndex = 0;
            label2.Text = "出金No";
            //
            // label3
            //
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(15, 65);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(54, 19);
            label3.TabIndex = 7;
            label3.Text = "仕入先";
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
            label5.Location = new System.Drawing.Point(346, 118);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(39, 19);
            label5.TabIndex = 41;
            label5.Text = "備考";
            //
            // label6
            //
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(346, 146);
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
            label16.Location = new System.Drawing.Point(346, 93);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(69, 19);
            label16.TabIndex = 37;
            label16.Text = "承認日時";
            //
            // label18
            //
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(346, 9);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(54, 19);
            label18.TabIndex = 25;
            label18.Text = "出金日";

            // 
            // textBoxShukkinNoFr
            // 
            textBoxShukkinNoFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxShukkinNoFr.Location = new System.Drawing.Point(103, 6);
            textBoxShukkinNoFr.MaxLength = 10;
            textBoxShukkinNoFr.Name = "textBoxShukkinNoFr";
            textBoxShukkinNoFr.Size = new System.Drawing.Size(100, 27);
            textBoxShukkinNoFr.TabIndex = 1;
            textBoxShukkinNoFr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxShukkinNoFr.WordWrap = false;
            // 
            // textBoxShiiresakiCd
            //
            textBoxShiiresakiCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShiiresakiCd.Location = new System.Drawing.Point(103, 62);
            textBoxShiiresakiCd.MaxLength = 20;
            textBoxShiiresakiCd.Name = "textBoxShiiresakiCd";
            textBoxShiiresakiCd.Size = new System.Drawing.Size(175, 27);
            textBoxShiiresakiCd.TabIndex = 8;
            textBoxShiiresakiCd.WordWrap = false;
            // 
            // textBoxProjectCd
            //
            textBoxProjectCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxProjectCd.Location = new System.Drawing.Point(103, 34);
            textBoxProjectCd.MaxLength = 40;
            textBoxProjectCd.Name = "textBoxProjectCd";
            textBoxProjectCd.Size = new System.Drawing.Size(175, 27);
            textBoxProjectCd.TabIndex = 5;
            textBoxProjectCd.WordWrap = false;
            //
            //textBoxBiko
            //
            textBoxBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxBiko.Location = new System.Drawing.Point(436, 115);
            textBoxBiko.MaxLength = 200;
            textBoxBiko.Name = "textBoxBiko";
            textBoxBiko.Size = new System.Drawing.Size(386, 27);
            textBoxBiko.TabIndex = 42;
            textBoxBiko.WordWrap = false;
            // 
            //　textBoxShanaiBiko
            // 
            textBoxShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxShanaiBiko.Location = new System.Drawing.Point(436, 143);
            textBoxShanaiBiko.MaxLength = 200;
            textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            textBoxShanaiBiko.Size = new System.Drawing.Size(386, 27);
            textBoxShanaiBiko.TabIndex = 44;
            textBoxShanaiBiko.WordWrap = false;
            // 
            // dateTimePickerShukkinbiFr
            //
            dateTimePickerShukkinbiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerShukkinbiFr.Location = new System.Drawing.Point(436, 3);
            dateTimePickerShukkinbiFr.Name = "dateTimePickerShukkinbiFr";
            dateTimePickerShukkinbiFr.Size = new System.Drawing.Size(175, 27);
            dateTimePickerShukkinbiFr.TabIndex = 26;
            //
            //　textBoxTantoshaId
            //
            textBoxTantoshaId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxTantoshaId.Location = new System.Drawing.Point(103, 90);
            textBoxTantoshaId.MaxLength = 20;
            textBoxTantoshaId.Name = "textBoxTantoshaId";
            textBoxTantoshaId.Size = new System.Drawing.Size(175, 27);
            textBoxTantoshaId.TabIndex = 11;
            textBoxTantoshaId.WordWrap = false;
            // 
            //　textBoxBushoCd
            //
            textBoxBushoCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxBushoCd.Location = new System.Drawing.Point(103, 174);
            textBoxBushoCd.MaxLength = 20;
            textBoxBushoCd.Name = "textBoxBushoCd";
            textBoxBushoCd.Size = new System.Drawing.Size(175, 27);
            textBoxBushoCd.TabIndex = 20;
            textBoxBushoCd.WordWrap = false;
            // 
            // dateTimePickerDenpyoSakuseibiFr
            //
            dateTimePickerDenpyoSakuseibiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerDenpyoSakuseibiFr.Location = new System.Drawing.Point(436, 31);
            dateTimePickerDenpyoSakuseibiFr.Name = "dateTimePickerDenpyoSakuseibiFr";
            dateTimePickerDenpyoSakuseibiFr.Size = new System.Drawing.Size(175, 27);
            dateTimePickerDenpyoSakuseibiFr.TabIndex = 30;
            dateTimePickerDenpyoSakuseibiFr.ValueChanged += dateTimePickerMaukeNyukinYoteibiFr_ValueChanged;
            //
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(346, 37);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(84, 19);
            label21.TabIndex = 29;
            label21.Text = "伝票作成日";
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
            // textBoxShukkinNoTo
            //
            textBoxShukkinNoTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxShukkinNoTo.Location = new System.Drawing.Point(235, 6);
            textBoxShukkinNoTo.MaxLength = 10;
            textBoxShukkinNoTo.Name = "textBoxShukkinNoTo";
            textBoxShukkinNoTo.Size = new System.Drawing.Size(100, 27);
            textBoxShukkinNoTo.TabIndex = 3;
            textBoxShukkinNoTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxShukkinNoTo.WordWrap = false;
            // 
            //　textBoxShoninshaCd
            // 
            textBoxShoninshaCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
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
            label7.Location = new System.Drawing.Point(617, 9);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(24, 19);
            label7.TabIndex = 27;
            label7.Text = "～";
            // 
            // dateTimePickerShukkinbiTo
            //
            dateTimePickerShukkinbiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerShukkinbiTo.Location = new System.Drawing.Point(647, 3);
            dateTimePickerShukkinbiTo.Name = "dateTimePickerShukkinbiTo";
            dateTimePickerShukkinbiTo.Size = new System.Drawing.Size(175, 27);
            dateTimePickerShukkinbiTo.TabIndex = 28;
            //
            // dateTimePickerDenpyoSakuseibiTo
            //
            dateTimePickerDenpyoSakuseibiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerDenpyoSakuseibiTo.Location = new System.Drawing.Point(647, 31);
            dateTimePickerDenpyoSakuseibiTo.Name = "dateTimePickerDenpyoSakuseibiTo";
            dateTimePickerDenpyoSakuseibiTo.Size = new System.Drawing.Size(175, 27);
            dateTimePickerDenpyoSakuseibiTo.TabIndex = 32;
            dateTimePickerDenpyoSakuseibiTo.ValueChanged += dateTimePickerMaukeNyukinYoteibiTo_ValueChanged;
            //
            // label8
            //
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(617, 37);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(24, 19);
            label8.TabIndex = 31;
            label8.Text = "～";
            label8.Click += label8_Click;
            //
            // dateTimePickerShoninbiTo
            //
            dateTimePickerShoninbiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerShoninbiTo.Location = new System.Drawing.Point(647, 87);
            dateTimePickerShoninbiTo.Name = "dateTimePickerShoninbiTo";
            dateTimePickerShoninbiTo.Size = new System.Drawing.Size(175, 27);
            dateTimePickerShoninbiTo.TabIndex = 40;
            //
            // label9
            //
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(617, 93);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(24, 19);
            label9.TabIndex = 39;
            label9.Text = "～";
            //
            // dateTimePickerShoninbiFr
            //
            dateTimePickerShoninbiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerShoninbiFr.Location = new System.Drawing.Point(436, 87);
            dateTimePickerShoninbiFr.Name = "dateTimePickerShoninbiFr";
            dateTimePickerShoninbiFr.Size = new System.Drawing.Size(175, 27);
            dateTimePickerShoninbiFr.TabIndex = 38;
            //
            // groupBoxUnit
            //
            groupBoxUnit.Controls.Add(radioButtonMeisai);
            groupBoxUnit.Controls.Add(radioButtonDenpyo);
            groupBoxUnit.Location = new System.Drawing.Point(350, 204);
            groupBoxUnit.Name = "groupBoxUnit";
            groupBoxUnit.Size = new System.Drawing.Size(254, 51);
            groupBoxUnit.TabIndex = 55;
            groupBoxUnit.TabStop = false;
            groupBoxUnit.Text = "出力単位";
            // 
            // radioButtonMeisai
            // 
            radioButtonMeisai.AutoSize = true;
            radioButtonMeisai.Location = new System.Drawing.Point(125, 20);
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
            radioButtonDenpyo.Location = new System.Drawing.Point(12, 20);
            radioButtonDenpyo.Name = "radioButtonDenpyo";
            radioButtonDenpyo.Size = new System.Drawing.Size(87, 23);
            radioButtonDenpyo.TabIndex = 0;
            radioButtonDenpyo.TabStop = true;
            radioButtonDenpyo.Text = "伝票単位";
            radioButtonDenpyo.UseVisualStyleBackColor = true;
            // 
            // dateTimePickerDenpyoKoshinbiTo
            //
            dateTimePickerDenpyoKoshinbiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerDenpyoKoshinbiTo.Location = new System.Drawing.Point(647, 59);
            dateTimePickerDenpyoKoshinbiTo.Name = "dateTimePickerDenpyoKoshinbiTo";
            dateTimePickerDenpyoKoshinbiTo.Size = new System.Drawing.Size(175, 27);
            dateTimePickerDenpyoKoshinbiTo.TabIndex = 36;
            // 
            // label10
            //
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(617, 65);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(24, 19);
            label10.TabIndex = 35;
            label10.Text = "～";
            // 
            // dateTimePickerDenpyoKoshinbiFr
            //
            dateTimePickerDenpyoKoshinbiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerDenpyoKoshinbiFr.Location = new System.Drawing.Point(436, 59);
            dateTimePickerDenpyoKoshinbiFr.Name = "dateTimePickerDenpyoKoshinbiFr";
            dateTimePickerDenpyoKoshinbiFr.Size = new System.Drawing.Size(175, 27);
            dateTimePickerDenpyoKoshinbiFr.TabIndex = 34;
            //
            // label11
            //
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(346, 65);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(84, 19);
            label11.TabIndex = 33;
            label11.Text = "伝票更新日";
            // 
            // textBoxDenpyoSakuseishaId
            //
            textBoxDenpyoSakuseishaId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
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
            // textBoxDenpyoKoshinshaId
            //
            textBoxDenpyoKoshinshaId.ImeMode = System.Windows.Forms.ImeMode.NoControl;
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
            // textBoxKingakuTo
            // 
            textBoxKingakuTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxKingakuTo.Location = new System.Drawing.Point(647, 171);
            textBoxKingakuTo.MaxLength = 200;
            textBoxKingakuTo.Name = "textBoxKingakuTo";
            textBoxKingakuTo.Size = new System.Drawing.Size(175, 27);
            textBoxKingakuTo.TabIndex = 54;
            textBoxKingakuTo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxKingakuTo.WordWrap = false;
            //
            // label22
            //
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(617, 174);
            label22.Name = "label22";
            label22.Size = new System.Drawing.Size(24, 19);
            label22.TabIndex = 53;
            label22.Text = "～";
            // 
            // textBoxKingakuFr
            //
            textBoxKingakuFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxKingakuFr.Location = new System.Drawing.Point(436, 171);
            textBoxKingakuFr.MaxLength = 200;
            textBoxKingakuFr.Name = "textBoxKingakuFr";
            textBoxKingakuFr.Size = new System.Drawing.Size(175, 27);
            textBoxKingakuFr.TabIndex = 52;
            textBoxKingakuFr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxKingakuFr.WordWrap = false;
            //
            // label20
            //
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(346, 174);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(39, 19);
            label20.TabIndex = 51;
            label20.Text = "金額";
            // 
            // HeaderProofListShukkin
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = AutoScaleMode.Dpi;
            Controls.Add(textBoxKingakuTo);
            Controls.Add(label22);
            Controls.Add(textBoxKingakuFr);
            Controls.Add(label20);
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
            Controls.Add(dateTimePickerShukkinbiTo);
            Controls.Add(label7);
            Controls.Add(textBoxShoninshaCd);
            Controls.Add(textBoxShukkinNoTo);
            Controls.Add(label1);
            Controls.Add(dateTimePickerDenpyoSakuseibiFr);
            Controls.Add(label21);
            Controls.Add(textBoxBushoCd);
            Controls.Add(textBoxTantoshaId);
            Controls.Add(dateTimePickerShukkinbiFr);
            Controls.Add(textBoxShanaiBiko);
            Controls.Add(textBoxBiko);
            Controls.Add(textBoxProjectCd);
            Controls.Add(textBoxShiiresakiCd);
            Controls.Add(textBoxShukkinNoFr);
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
            Name = "HeaderProofListShukkin";
            Size = new System.Drawing.Size(840, 265);
            Load += HeaderProofListJuchu_Load;
            groupBoxUnit.ResumeLayout(false);
            groupBoxUnit.PerformLayout();
            ResumeLayout(false);
            PerformLayout();
        }
        #endregion

        /// <summary>
        /// Created and placed in InitializeComponent like the others; each takes up to 200
        /// characters with no numeric parsing.
        /// </summary>
        public TextBox textBoxKingakuTo;
        public Label label22;
        public TextBox textBoxKingakuFr;
        public Label label20;
    }
}
