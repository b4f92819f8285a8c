/*
 * A Windows Forms user control laid out in two columns. The left column holds editable search
 * criteria: 入金No, project, 得意先担当者, 売上担当者, 売上部署, a 入金予定日 from/to range, and a checkbox, unchecked
 * by default, to also show cleared entries. The right column, under 対象入金情報, holds read-only boxes
 * showing one loaded payment record. Every control is a public field, so the hosting form both
 * reads the criteria and fills the display boxes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class HeaderNyukinKeshikomi : UserControl
    {
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// Right-aligned, at most 10 typed characters, with the IME disabled. Tab index 1 puts it
        /// first in the tab order, since labels take no focus.
        /// </summary>
        public System.Windows.Forms.TextBox textBoxNyukinNoFr;
        public System.Windows.Forms.TextBox textBoxProjectCd;
        /// <summary>
        /// Together with dateTimePickerNyukinYoteibiTo and the ～ label between them, this picker
        /// forms a date range. The class links the two pickers only by their position.
        /// </summary>
        public System.Windows.Forms.DateTimePicker dateTimePickerNyukinYoteibiFr;
        public System.Windows.Forms.TextBox textBoxTokuisakiTantosha;
        public System.Windows.Forms.TextBox textBoxUriageBusho;
        public System.Windows.Forms.DateTimePicker dateTimePickerNyukinYoteibiTo;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label13;
        public System.Windows.Forms.Label label14;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.TextBox textBoxUriageTantosha;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox checkBoxKeshikomiZumi;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label9;
        /// <summary>
        /// The textBoxLoadNk boxes are ReadOnly with TabStop false, so the user can neither edit
        /// them nor tab into them. Their content comes only from code setting Text, which their
        /// MaxLength of 20 does not limit.
        /// </summary>
        public System.Windows.Forms.TextBox textBoxLoadNkNyukinbi;
        /// <summary>
        /// The amount boxes (this one, textBoxLoadNkKeshikomiZumi and textBoxLoadNkMitorokukin) are
        /// right-aligned, while the rest of the display column is left-aligned.
        /// </summary>
        public System.Windows.Forms.TextBox textBoxLoadNkKingaku;
        public System.Windows.Forms.TextBox textBoxLoadNkKeshikomiZumi;
        public System.Windows.Forms.TextBox textBoxLoadNkMitorokukin;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox textBoxLoadNkBiko;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox textBoxLoadNkTokuisakimei;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.TextBox textBoxLoadNkProject;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.TextBox textBoxLoadNkBusho;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.TextBox textBoxLoadNkTantosha;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.TextBox textBoxLoadNkShanaiBiko;
        public System.Windows.Forms.Label label20;

        public HeaderNyukinKeshikomi()
        {
            InitializeComponent();
        }

        private void dateTimePickerMaukeNyukinYoteibiFr_ValueChanged(object sender, EventArgs e)
        {

        }

        private void label8_Click(object sender, EventArgs e)
        {

        }

        private void dateTimePickerMaukeNyukinYoteibiTo_ValueChanged(object sender, EventArgs e)
        {

        }

        /// <summary>
        /// 使用されているリソースに後処理を実行します。
        /// </summary>
        /// <param name="disposing">マネージリソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.label4 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label14 = new System.Windows.Forms.Label();
            this.label18 = new System.Windows.Forms.Label();
            this.textBoxNyukinNoFr = new System.Windows.Forms.TextBox();
            this.textBoxProjectCd = new System.Windows.Forms.TextBox();
            this.dateTimePickerNyukinYoteibiFr = new System.Windows.Forms.DateTimePicker();
            this.textBoxTokuisakiTantosha = new System.Windows.Forms.TextBox();
            this.textBoxUriageBusho = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dateTimePickerNyukinYoteibiTo = new System.Windows.Forms.DateTimePicker();
            this.textBoxUriageTantosha = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxKeshikomiZumi = new System.Windows.Forms.CheckBox();
            this.label3 = new System.Windows.Forms.Label();
            this.label5 = new System.Windows.Forms.Label();
            this.label6 = new System.Windows.Forms.Label();
            this.label9 = new System.Windows.Forms.Label();
            this.textBoxLoadNkNyukinbi = new System.Windows.Forms.TextBox();
            this.textBoxLoadNkKingaku = new System.Windows.Forms.TextBox();
            this.textBoxLoadNkKeshikomiZumi = new System.Windows.Forms.TextBox();
            this.textBoxLoadNkMitorokukin = new System.Windows.Forms.TextBox();
            this.label11 = new System.Windows.Forms.Label();
            this.textBoxLoadNkBiko = new System.Windows.Forms.TextBox();
            this.label12 = new System.Windows.Forms.Label();
            this.textBoxLoadNkTokuisakimei = new System.Windows.Forms.TextBox();
            this.label15 = new System.Windows.Forms.Label();
            this.textBoxLoadNkProject = new System.Windows.Forms.TextBox();
            this.label16 = new System.Windows.Forms.Label();
            this.textBoxLoadNkBusho = new System.Windows.Forms.TextBox();
            this.label17 = new System.Windows.Forms.Label();
            this.textBoxLoadNkTantosha = new System.Windows.Forms.TextBox();
            this.label19 = new System.Windows.Forms.Label();
            this.textBoxLoadNkShanaiBiko = new System.Windows.Forms.TextBox();
            this.label20 = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.label2.Location = new System.Drawing.Point(8, 11);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(59, 19);
            this.label2.TabIndex = 0;
            this.label2.Text = "入金No";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(8, 69);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(73, 19);
            this.label4.TabIndex = 2;
            this.label4.Text = "プロジェクト";
            // 
            // label13
            // 
            this.label13.AutoSize = true;
            this.label13.Location = new System.Drawing.Point(8, 97);
            this.label13.Name = "label13";
            this.label13.Size = new System.Drawing.Size(99, 19);
            this.label13.TabIndex = 4;
            this.label13.Text = "得意先担当者";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 153);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(69, 19);
            this.label14.TabIndex = 8;
            this.label14.Text = "売上部署";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(297, 69);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(84, 19);
            this.label18.TabIndex = 10;
            this.label18.Text = "入金予定日";
            // 
            // textBoxNyukinNoFr
            // 
            this.textBoxNyukinNoFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxNyukinNoFr.Location = new System.Drawing.Point(108, 10);
            this.textBoxNyukinNoFr.MaxLength = 10;
            this.textBoxNyukinNoFr.Name = "textBoxNyukinNoFr";
            this.textBoxNyukinNoFr.Size = new System.Drawing.Size(175, 27);
            this.textBoxNyukinNoFr.TabIndex = 1;
            this.textBoxNyukinNoFr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxNyukinNoFr.WordWrap = false;
            // 
            // textBoxProjectCd
            // 
            this.textBoxProjectCd.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxProjectCd.Location = new System.Drawing.Point(108, 66);
            this.textBoxProjectCd.MaxLength = 40;
            this.textBoxProjectCd.Name = "textBoxProjectCd";
            this.textBoxProjectCd.Size = new System.Drawing.Size(175, 27);
            this.textBoxProjectCd.TabIndex = 3;
            this.textBoxProjectCd.WordWrap = false;
            // 
            // dateTimePickerNyukinYoteibiFr
            // 
            this.dateTimePickerNyukinYoteibiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerNyukinYoteibiFr.Location = new System.Drawing.Point(402, 66);
            this.dateTimePickerNyukinYoteibiFr.Name = "dateTimePickerNyukinYoteibiFr";
            this.dateTimePickerNyukinYoteibiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerNyukinYoteibiFr.TabIndex = 11;
            // 
            // textBoxTokuisakiTantosha
            // 
            this.textBoxTokuisakiTantosha.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxTokuisakiTantosha.Location = new System.Drawing.Point(108, 94);
            this.textBoxTokuisakiTantosha.MaxLength = 20;
            this.textBoxTokuisakiTantosha.Name = "textBoxTokuisakiTantosha";
            this.textBoxTokuisakiTantosha.Size = new System.Drawing.Size(175, 27);
            this.textBoxTokuisakiTantosha.TabIndex = 5;
            this.textBoxTokuisakiTantosha.WordWrap = false;
            // 
            // textBoxUriageBusho
            // 
            this.textBoxUriageBusho.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxUriageBusho.Location = new System.Drawing.Point(108, 150);
            this.textBoxUriageBusho.MaxLength = 20;
            this.textBoxUriageBusho.Name = "textBoxUriageBusho";
            this.textBoxUriageBusho.Size = new System.Drawing.Size(175, 27);
            this.textBoxUriageBusho.TabIndex = 9;
            this.textBoxUriageBusho.WordWrap = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.Location = new System.Drawing.Point(583, 72);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(24, 19);
            this.label7.TabIndex = 12;
            this.label7.Text = "～";
            // 
            // dateTimePickerNyukinYoteibiTo
            // 
            this.dateTimePickerNyukinYoteibiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerNyukinYoteibiTo.Location = new System.Drawing.Point(613, 66);
            this.dateTimePickerNyukinYoteibiTo.Name = "dateTimePickerNyukinYoteibiTo";
            this.dateTimePickerNyukinYoteibiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerNyukinYoteibiTo.TabIndex = 13;
            // 
            // textBoxUriageTantosha
            // 
            this.textBoxUriageTantosha.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxUriageTantosha.Location = new System.Drawing.Point(108, 122);
            this.textBoxUriageTantosha.MaxLength = 20;
            this.textBoxUriageTantosha.Name = "textBoxUriageTantosha";
            this.textBoxUriageTantosha.Size = new System.Drawing.Size(175, 27);
            this.textBoxUriageTantosha.TabIndex = 7;
            this.textBoxUriageTantosha.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 19);
            this.label1.TabIndex = 6;
            this.label1.Text = "売上担当者";
            // 
            // checkBoxKeshikomiZumi
            // 
            this.checkBoxKeshikomiZumi.AutoSize = true;
            this.checkBoxKeshikomiZumi.Location = new System.Drawing.Point(301, 152);
            this.checkBoxKeshikomiZumi.Name = "checkBoxKeshikomiZumi";
            this.checkBoxKeshikomiZumi.Size = new System.Drawing.Size(151, 23);
            this.checkBoxKeshikomiZumi.TabIndex = 14;
            this.checkBoxKeshikomiZumi.Text = "消込済みも表示する";
            this.checkBoxKeshikomiZumi.UseVisualStyleBackColor = true;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(843, 11);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(99, 19);
            this.label3.TabIndex = 15;
            this.label3.Text = "対象入金情報";
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(850, 196);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(54, 19);
            this.label5.TabIndex = 28;
            this.label5.Text = "入金日";
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.Location = new System.Drawing.Point(850, 223);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(69, 19);
            this.label6.TabIndex = 30;
            this.label6.Text = "入金金額";
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Location = new System.Drawing.Point(850, 250);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(84, 19);
            this.label9.TabIndex = 32;
            this.label9.Text = "消込入金額";
            // 
            // textBoxLoadNkNyukinbi
            // 
            this.textBoxLoadNkNyukinbi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkNyukinbi.Location = new System.Drawing.Point(955, 193);
            this.textBoxLoadNkNyukinbi.MaxLength = 20;
            this.textBoxLoadNkNyukinbi.Name = "textBoxLoadNkNyukinbi";
            this.textBoxLoadNkNyukinbi.ReadOnly = true;
            this.textBoxLoadNkNyukinbi.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkNyukinbi.TabIndex = 29;
            this.textBoxLoadNkNyukinbi.TabStop = false;
            this.textBoxLoadNkNyukinbi.WordWrap = false;
            // 
            // textBoxLoadNkKingaku
            // 
            this.textBoxLoadNkKingaku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkKingaku.Location = new System.Drawing.Point(955, 220);
            this.textBoxLoadNkKingaku.MaxLength = 20;
            this.textBoxLoadNkKingaku.Name = "textBoxLoadNkKingaku";
            this.textBoxLoadNkKingaku.ReadOnly = true;
            this.textBoxLoadNkKingaku.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkKingaku.TabIndex = 31;
            this.textBoxLoadNkKingaku.TabStop = false;
            this.textBoxLoadNkKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLoadNkKingaku.WordWrap = false;
            // 
            // textBoxLoadNkKeshikomiZumi
            // 
            this.textBoxLoadNkKeshikomiZumi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkKeshikomiZumi.Location = new System.Drawing.Point(955, 247);
            this.textBoxLoadNkKeshikomiZumi.MaxLength = 20;
            this.textBoxLoadNkKeshikomiZumi.Name = "textBoxLoadNkKeshikomiZumi";
            this.textBoxLoadNkKeshikomiZumi.ReadOnly = true;
            this.textBoxLoadNkKeshikomiZumi.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkKeshikomiZumi.TabIndex = 33;
            this.textBoxLoadNkKeshikomiZumi.TabStop = false;
            this.textBoxLoadNkKeshikomiZumi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLoadNkKeshikomiZumi.WordWrap = false;
            // 
            // textBoxLoadNkMitorokukin
            // 
            this.textBoxLoadNkMitorokukin.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkMitorokukin.Location = new System.Drawing.Point(955, 274);
            this.textBoxLoadNkMitorokukin.MaxLength = 20;
            this.textBoxLoadNkMitorokukin.Name = "textBoxLoadNkMitorokukin";
            this.textBoxLoadNkMitorokukin.ReadOnly = true;
            this.textBoxLoadNkMitorokukin.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkMitorokukin.TabIndex = 35;
            this.textBoxLoadNkMitorokukin.TabStop = false;
            this.textBoxLoadNkMitorokukin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLoadNkMitorokukin.WordWrap = false;
            // 
            // label11
            // 
            this.label11.AutoSize = true;
            this.label11.Location = new System.Drawing.Point(850, 277);
            this.label11.Name = "label11";
            this.label11.Size = new System.Drawing.Size(84, 19);
            this.label11.TabIndex = 34;
            this.label11.Text = "未登録消込";
            // 
            // textBoxLoadNkBiko
            // 
            this.textBoxLoadNkBiko.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkBiko.Location = new System.Drawing.Point(955, 139);
            this.textBoxLoadNkBiko.MaxLength = 20;
            this.textBoxLoadNkBiko.Name = "textBoxLoadNkBiko";
            this.textBoxLoadNkBiko.ReadOnly = true;
            this.textBoxLoadNkBiko.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkBiko.TabIndex = 25;
            this.textBoxLoadNkBiko.TabStop = false;
            this.textBoxLoadNkBiko.WordWrap = false;
            // 
            // label12
            // 
            this.label12.AutoSize = true;
            this.label12.Location = new System.Drawing.Point(850, 142);
            this.label12.Name = "label12";
            this.label12.Size = new System.Drawing.Size(39, 19);
            this.label12.TabIndex = 24;
            this.label12.Text = "備考";
            // 
            // textBoxLoadNkTokuisakimei
            // 
            this.textBoxLoadNkTokuisakimei.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkTokuisakimei.Location = new System.Drawing.Point(955, 31);
            this.textBoxLoadNkTokuisakimei.MaxLength = 20;
            this.textBoxLoadNkTokuisakimei.Name = "textBoxLoadNkTokuisakimei";
            this.textBoxLoadNkTokuisakimei.ReadOnly = true;
            this.textBoxLoadNkTokuisakimei.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkTokuisakimei.TabIndex = 17;
            this.textBoxLoadNkTokuisakimei.TabStop = false;
            this.textBoxLoadNkTokuisakimei.WordWrap = false;
            // 
            // label15
            // 
            this.label15.AutoSize = true;
            this.label15.Location = new System.Drawing.Point(850, 34);
            this.label15.Name = "label15";
            this.label15.Size = new System.Drawing.Size(69, 19);
            this.label15.TabIndex = 16;
            this.label15.Text = "得意先名";
            // 
            // textBoxLoadNkProject
            // 
            this.textBoxLoadNkProject.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkProject.Location = new System.Drawing.Point(955, 58);
            this.textBoxLoadNkProject.MaxLength = 20;
            this.textBoxLoadNkProject.Name = "textBoxLoadNkProject";
            this.textBoxLoadNkProject.ReadOnly = true;
            this.textBoxLoadNkProject.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkProject.TabIndex = 19;
            this.textBoxLoadNkProject.TabStop = false;
            this.textBoxLoadNkProject.WordWrap = false;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(850, 61);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(73, 19);
            this.label16.TabIndex = 18;
            this.label16.Text = "プロジェクト";
            // 
            // textBoxLoadNkBusho
            // 
            this.textBoxLoadNkBusho.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkBusho.Location = new System.Drawing.Point(955, 85);
            this.textBoxLoadNkBusho.MaxLength = 20;
            this.textBoxLoadNkBusho.Name = "textBoxLoadNkBusho";
            this.textBoxLoadNkBusho.ReadOnly = true;
            this.textBoxLoadNkBusho.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkBusho.TabIndex = 21;
            this.textBoxLoadNkBusho.TabStop = false;
            this.textBoxLoadNkBusho.WordWrap = false;
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(850, 88);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(39, 19);
            this.label17.TabIndex = 20;
            this.label17.Text = "部署";
            // 
            // textBoxLoadNkTantosha
            // 
            this.textBoxLoadNkTantosha.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkTantosha.Location = new System.Drawing.Point(955, 112);
            this.textBoxLoadNkTantosha.MaxLength = 20;
            this.textBoxLoadNkTantosha.Name = "textBoxLoadNkTantosha";
            this.textBoxLoadNkTantosha.ReadOnly = true;
            this.textBoxLoadNkTantosha.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkTantosha.TabIndex = 23;
            this.textBoxLoadNkTantosha.TabStop = false;
            this.textBoxLoadNkTantosha.WordWrap = false;
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(850, 115);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(54, 19);
            this.label19.TabIndex = 22;
            this.label19.Text = "担当者";
            // 
            // textBoxLoadNkShanaiBiko
            // 
            this.textBoxLoadNkShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadNkShanaiBiko.Location = new System.Drawing.Point(955, 166);
            this.textBoxLoadNkShanaiBiko.MaxLength = 20;
            this.textBoxLoadNkShanaiBiko.Name = "textBoxLoadNkShanaiBiko";
            this.textBoxLoadNkShanaiBiko.ReadOnly = true;
            this.textBoxLoadNkShanaiBiko.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadNkShanaiBiko.TabIndex = 27;
            this.textBoxLoadNkShanaiBiko.TabStop = false;
            this.textBoxLoadNkShanaiBiko.WordWrap = false;
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(850, 169);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(69, 19);
            this.label20.TabIndex = 26;
            this.label20.Text = "社内備考";
            // 
            // HeaderNyukinKeshikomi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textBoxLoadNkShanaiBiko);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.textBoxLoadNkTantosha);
            this.Controls.Add(this.label19);
            this.Controls.Add(this.textBoxLoadNkBusho);
            this.Controls.Add(this.label17);
            this.Controls.Add(this.textBoxLoadNkProject);
            this.Controls.Add(this.label16);
            this.Controls.Add(this.textBoxLoadNkTokuisakimei);
            this.Controls.Add(this.label15);
            this.Controls.Add(this.textBoxLoadNkBiko);
            this.Controls.Add(this.label12);
            this.Controls.Add(this.textBoxLoadNkMitorokukin);
            this.Controls.Add(this.label11);
            this.Controls.Add(this.textBoxLoadNkKeshikomiZumi);
            this.Controls.Add(this.textBoxLoadNkKingaku);
            this.Controls.Add(this.textBoxLoadNkNyukinbi);
            this.Controls.Add(this.label9);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.checkBoxKeshikomiZumi);
            this.Controls.Add(this.textBoxUriageTantosha);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerNyukinYoteibiTo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxUriageBusho);
            this.Controls.Add(this.textBoxTokuisakiTantosha);
            this.Controls.Add(this.dateTimePickerNyukinYoteibiFr);
            this.Controls.Add(this.textBoxProjectCd);
            this.Controls.Add(this.textBoxNyukinNoFr);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderNyukinKeshikomi";
            this.Size = new System.Drawing.Size(1133, 338);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

    }
}
