using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.VisualStyles;

namespace CALLEMEX
{
    partial class HeaderShukkinKeshikomi
    {
        /// <summary>
        /// 必要なデザイナー変数です。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージド リソースを破棄する場合は true を指定し、その他の場合は false を指定します。</param>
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
            this.textBoxShukkinNoFr = new System.Windows.Forms.TextBox();
            this.textBoxProjectCd = new System.Windows.Forms.TextBox();
            this.dateTimePickerShukkinYoteibiFr = new System.Windows.Forms.DateTimePicker();
            this.textBoxShiiresakiTantosha = new System.Windows.Forms.TextBox();
            this.textBoxShiireBusho = new System.Windows.Forms.TextBox();
            this.label7 = new System.Windows.Forms.Label();
            this.dateTimePickerShukkinYoteibiTo = new System.Windows.Forms.DateTimePicker();
            this.textBoxShiireTantosha = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.checkBoxKeshikomiZumi = new System.Windows.Forms.CheckBox();
            label3 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label9 = new System.Windows.Forms.Label();
            this.textBoxLoadSkShukkinbi = new System.Windows.Forms.TextBox();
            this.textBoxLoadSkKingaku = new System.Windows.Forms.TextBox();
            this.textBoxLoadSkKeshikomiZumi = new System.Windows.Forms.TextBox();
            this.textBoxLoadSkMitorokukin = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            this.textBoxLoadSkBiko = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            this.textBoxLoadSkShiiresakimei = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            this.textBoxLoadSkProject = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            this.textBoxLoadSkBusho = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            this.textBoxLoadSkTantosha = new System.Windows.Forms.TextBox();
            label19 = new System.Windows.Forms.Label();
            this.textBoxLoadSkShanaiBiko = new System.Windows.Forms.TextBox();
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
            this.label2.Text = "出金No";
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
            this.label13.Text = "仕入先担当者";
            // 
            // label14
            // 
            this.label14.AutoSize = true;
            this.label14.Location = new System.Drawing.Point(8, 153);
            this.label14.Name = "label14";
            this.label14.Size = new System.Drawing.Size(69, 19);
            this.label14.TabIndex = 8;
            this.label14.Text = "仕入部署";
            // 
            // label18
            // 
            this.label18.AutoSize = true;
            this.label18.Location = new System.Drawing.Point(297, 69);
            this.label18.Name = "label18";
            this.label18.Size = new System.Drawing.Size(84, 19);
            this.label18.TabIndex = 10;
            this.label18.Text = "支払予定日";
            // 
            // textBoxShukkinNoFr
            // 
            this.textBoxShukkinNoFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxShukkinNoFr.Location = new System.Drawing.Point(108, 10);
            this.textBoxShukkinNoFr.MaxLength = 10;
            this.textBoxShukkinNoFr.Name = "textBoxShukkinNoFr";
            this.textBoxShukkinNoFr.Size = new System.Drawing.Size(175, 27);
            this.textBoxShukkinNoFr.TabIndex = 1;
            this.textBoxShukkinNoFr.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxShukkinNoFr.WordWrap = false;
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
            // dateTimePickerShukkinYoteibiFr
            // 
            this.dateTimePickerShukkinYoteibiFr.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerShukkinYoteibiFr.Location = new System.Drawing.Point(402, 66);
            this.dateTimePickerShukkinYoteibiFr.Name = "dateTimePickerShukkinYoteibiFr";
            this.dateTimePickerShukkinYoteibiFr.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerShukkinYoteibiFr.TabIndex = 11;
            // 
            // textBoxShiiresakiTantosha
            // 
            this.textBoxShiiresakiTantosha.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxShiiresakiTantosha.Location = new System.Drawing.Point(108, 94);
            this.textBoxShiiresakiTantosha.MaxLength = 20;
            this.textBoxShiiresakiTantosha.Name = "textBoxShiiresakiTantosha";
            this.textBoxShiiresakiTantosha.Size = new System.Drawing.Size(175, 27);
            this.textBoxShiiresakiTantosha.TabIndex = 5;
            this.textBoxShiiresakiTantosha.WordWrap = false;
            // 
            // textBoxShiireBusho
            // 
            this.textBoxShiireBusho.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxShiireBusho.Location = new System.Drawing.Point(108, 150);
            this.textBoxShiireBusho.MaxLength = 20;
            this.textBoxShiireBusho.Name = "textBoxShiireBusho";
            this.textBoxShiireBusho.Size = new System.Drawing.Size(175, 27);
            this.textBoxShiireBusho.TabIndex = 9;
            this.textBoxShiireBusho.WordWrap = false;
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
            // dateTimePickerShukkinYoteibiTo
            // 
            this.dateTimePickerShukkinYoteibiTo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.dateTimePickerShukkinYoteibiTo.Location = new System.Drawing.Point(613, 66);
            this.dateTimePickerShukkinYoteibiTo.Name = "dateTimePickerShukkinYoteibiTo";
            this.dateTimePickerShukkinYoteibiTo.Size = new System.Drawing.Size(175, 27);
            this.dateTimePickerShukkinYoteibiTo.TabIndex = 13;
            // 
            // textBoxShiireTantosha
            // 
            this.textBoxShiireTantosha.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxShiireTantosha.Location = new System.Drawing.Point(108, 122);
            this.textBoxShiireTantosha.MaxLength = 20;
            this.textBoxShiireTantosha.Name = "textBoxShiireTantosha";
            this.textBoxShiireTantosha.Size = new System.Drawing.Size(175, 27);
            this.textBoxShiireTantosha.TabIndex = 7;
            this.textBoxShiireTantosha.WordWrap = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(8, 125);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(84, 19);
            this.label1.TabIndex = 6;
            this.label1.Text = "仕入担当者";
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
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(843, 11);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(99, 19);
            label3.TabIndex = 15;
            label3.Text = "対象出金情報";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(850, 196);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(54, 19);
            label5.TabIndex = 28;
            label5.Text = "出金日";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(850, 223);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(69, 19);
            label6.TabIndex = 30;
            label6.Text = "出金金額";
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(850, 250);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(84, 19);
            label9.TabIndex = 32;
            label9.Text = "消込出金額";
            // 
            // textBoxLoadSkShukkinbi
            // 
            this.textBoxLoadSkShukkinbi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkShukkinbi.Location = new System.Drawing.Point(955, 193);
            this.textBoxLoadSkShukkinbi.MaxLength = 20;
            this.textBoxLoadSkShukkinbi.Name = "textBoxLoadSkShukkinbi";
            this.textBoxLoadSkShukkinbi.ReadOnly = true;
            this.textBoxLoadSkShukkinbi.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkShukkinbi.TabIndex = 29;
            this.textBoxLoadSkShukkinbi.TabStop = false;
            this.textBoxLoadSkShukkinbi.WordWrap = false;
            // 
            // textBoxLoadSkKingaku
            // 
            this.textBoxLoadSkKingaku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkKingaku.Location = new System.Drawing.Point(955, 220);
            this.textBoxLoadSkKingaku.MaxLength = 20;
            this.textBoxLoadSkKingaku.Name = "textBoxLoadSkKingaku";
            this.textBoxLoadSkKingaku.ReadOnly = true;
            this.textBoxLoadSkKingaku.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkKingaku.TabIndex = 31;
            this.textBoxLoadSkKingaku.TabStop = false;
            this.textBoxLoadSkKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLoadSkKingaku.WordWrap = false;
            // 
            // textBoxLoadSkKeshikomiZumi
            // 
            this.textBoxLoadSkKeshikomiZumi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkKeshikomiZumi.Location = new System.Drawing.Point(955, 247);
            this.textBoxLoadSkKeshikomiZumi.MaxLength = 20;
            this.textBoxLoadSkKeshikomiZumi.Name = "textBoxLoadSkKeshikomiZumi";
            this.textBoxLoadSkKeshikomiZumi.ReadOnly = true;
            this.textBoxLoadSkKeshikomiZumi.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkKeshikomiZumi.TabIndex = 33;
            this.textBoxLoadSkKeshikomiZumi.TabStop = false;
            this.textBoxLoadSkKeshikomiZumi.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLoadSkKeshikomiZumi.WordWrap = false;
            // 
            // textBoxLoadSkMitorokukin
            // 
            this.textBoxLoadSkMitorokukin.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkMitorokukin.Location = new System.Drawing.Point(955, 274);
            this.textBoxLoadSkMitorokukin.MaxLength = 20;
            this.textBoxLoadSkMitorokukin.Name = "textBoxLoadSkMitorokukin";
            this.textBoxLoadSkMitorokukin.ReadOnly = true;
            this.textBoxLoadSkMitorokukin.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkMitorokukin.TabIndex = 35;
            this.textBoxLoadSkMitorokukin.TabStop = false;
            this.textBoxLoadSkMitorokukin.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            this.textBoxLoadSkMitorokukin.WordWrap = false;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(850, 277);
            label11.Name = "label11";
            label11.Size = new System.Drawing.Size(84, 19);
            label11.TabIndex = 34;
            label11.Text = "未登録消込";
            // 
            // textBoxLoadSkBiko
            // 
            this.textBoxLoadSkBiko.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkBiko.Location = new System.Drawing.Point(955, 139);
            this.textBoxLoadSkBiko.MaxLength = 20;
            this.textBoxLoadSkBiko.Name = "textBoxLoadSkBiko";
            this.textBoxLoadSkBiko.ReadOnly = true;
            this.textBoxLoadSkBiko.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkBiko.TabIndex = 25;
            this.textBoxLoadSkBiko.TabStop = false;
            this.textBoxLoadSkBiko.WordWrap = false;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(850, 142);
            label12.Name = "label12";
            label12.Size = new System.Drawing.Size(39, 19);
            label12.TabIndex = 24;
            label12.Text = "備考";
            // 
            // textBoxLoadSkShiiresakimei
            // 
            this.textBoxLoadSkShiiresakimei.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkShiiresakimei.Location = new System.Drawing.Point(955, 31);
            this.textBoxLoadSkShiiresakimei.MaxLength = 20;
            this.textBoxLoadSkShiiresakimei.Name = "textBoxLoadSkShiiresakimei";
            this.textBoxLoadSkShiiresakimei.ReadOnly = true;
            this.textBoxLoadSkShiiresakimei.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkShiiresakimei.TabIndex = 17;
            this.textBoxLoadSkShiiresakimei.TabStop = false;
            this.textBoxLoadSkShiiresakimei.WordWrap = false;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(850, 34);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(69, 19);
            label15.TabIndex = 16;
            label15.Text = "仕入先名";
            // 
            // textBoxLoadSkProject
            // 
            this.textBoxLoadSkProject.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkProject.Location = new System.Drawing.Point(955, 58);
            this.textBoxLoadSkProject.MaxLength = 20;
            this.textBoxLoadSkProject.Name = "textBoxLoadSkProject";
            this.textBoxLoadSkProject.ReadOnly = true;
            this.textBoxLoadSkProject.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkProject.TabIndex = 19;
            this.textBoxLoadSkProject.TabStop = false;
            this.textBoxLoadSkProject.WordWrap = false;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(850, 61);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(73, 19);
            label16.TabIndex = 18;
            label16.Text = "プロジェクト";
            // 
            // textBoxLoadSkBusho
            // 
            this.textBoxLoadSkBusho.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkBusho.Location = new System.Drawing.Point(955, 85);
            this.textBoxLoadSkBusho.MaxLength = 20;
            this.textBoxLoadSkBusho.Name = "textBoxLoadSkBusho";
            this.textBoxLoadSkBusho.ReadOnly = true;
            this.textBoxLoadSkBusho.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkBusho.TabIndex = 21;
            this.textBoxLoadSkBusho.TabStop = false;
            this.textBoxLoadSkBusho.WordWrap = false;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(850, 88);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(39, 19);
            label17.TabIndex = 20;
            label17.Text = "部署";
            // 
            // textBoxLoadSkTantosha
            // 
            this.textBoxLoadSkTantosha.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkTantosha.Location = new System.Drawing.Point(955, 112);
            this.textBoxLoadSkTantosha.MaxLength = 20;
            this.textBoxLoadSkTantosha.Name = "textBoxLoadSkTantosha";
            this.textBoxLoadSkTantosha.ReadOnly = true;
            this.textBoxLoadSkTantosha.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkTantosha.TabIndex = 23;
            this.textBoxLoadSkTantosha.TabStop = false;
            this.textBoxLoadSkTantosha.WordWrap = false;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(850, 115);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(54, 19);
            label19.TabIndex = 22;
            label19.Text = "担当者";
            // 
            // textBoxLoadSkShanaiBiko
            // 
            this.textBoxLoadSkShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxLoadSkShanaiBiko.Location = new System.Drawing.Point(955, 166);
            this.textBoxLoadSkShanaiBiko.MaxLength = 20;
            this.textBoxLoadSkShanaiBiko.Name = "textBoxLoadSkShanaiBiko";
            this.textBoxLoadSkShanaiBiko.ReadOnly = true;
            this.textBoxLoadSkShanaiBiko.Size = new System.Drawing.Size(175, 27);
            this.textBoxLoadSkShanaiBiko.TabIndex = 27;
            this.textBoxLoadSkShanaiBiko.TabStop = false;
            this.textBoxLoadSkShanaiBiko.WordWrap = false;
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
            // HeaderShukkinKeshikomi
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.textBoxLoadSkShanaiBiko);
            this.Controls.Add(this.label20);
            this.Controls.Add(this.textBoxLoadSkTantosha);
            this.Controls.Add(label19);
            this.Controls.Add(this.textBoxLoadSkBusho);
            this.Controls.Add(label17);
            this.Controls.Add(this.textBoxLoadSkProject);
            this.Controls.Add(label16);
            this.Controls.Add(this.textBoxLoadSkShiiresakimei);
            this.Controls.Add(label15);
            this.Controls.Add(this.textBoxLoadSkBiko);
            this.Controls.Add(label12);
            this.Controls.Add(this.textBoxLoadSkMitorokukin);
            this.Controls.Add(label11);
            this.Controls.Add(this.textBoxLoadSkKeshikomiZumi);
            this.Controls.Add(this.textBoxLoadSkKingaku);
            this.Controls.Add(this.textBoxLoadSkShukkinbi);
            this.Controls.Add(label9);
            this.Controls.Add(label6);
            this.Controls.Add(label5);
            this.Controls.Add(label3);
            this.Controls.Add(this.checkBoxKeshikomiZumi);
            this.Controls.Add(this.textBoxShiireTantosha);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.dateTimePickerShukkinYoteibiTo);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.textBoxShiireBusho);
            this.Controls.Add(this.textBoxShiiresakiTantosha);
            this.Controls.Add(this.dateTimePickerShukkinYoteibiFr);
            this.Controls.Add(this.textBoxProjectCd);
            this.Controls.Add(this.textBoxShukkinNoFr);
            this.Controls.Add(this.label18);
            this.Controls.Add(this.label14);
            this.Controls.Add(this.label13);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.label2);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderShukkinKeshikomi";
            this.Size = new System.Drawing.Size(1133, 338);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        public TextBox textBoxShukkinNoFr;

        public TextBox textBoxProjectCd;

        public DateTimePicker dateTimePickerShukkinYoteibiFr;

        public TextBox textBoxShiiresakiTantosha;

        public TextBox textBoxShiireBusho;

        public System.Windows.Forms.DateTimePicker dateTimePickerShukkinYoteibiTo;
        public System.Windows.Forms.Label label7;
        public System.Windows.Forms.Label label2;
        public System.Windows.Forms.Label label4;
        public System.Windows.Forms.Label label13;
        public System.Windows.Forms.Label label14;
        public System.Windows.Forms.Label label18;
        public System.Windows.Forms.TextBox textBoxShiireTantosha;
        public System.Windows.Forms.Label label1;
        public System.Windows.Forms.CheckBox checkBoxKeshikomiZumi;
        public System.Windows.Forms.Label label3;
        public System.Windows.Forms.Label label5;
        public System.Windows.Forms.Label label6;
        public System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox textBoxLoadSkShukkinbi;
        public System.Windows.Forms.TextBox textBoxLoadSkKingaku;
        public System.Windows.Forms.TextBox textBoxLoadSkKeshikomiZumi;
        public System.Windows.Forms.TextBox textBoxLoadSkMitorokukin;
        public System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox textBoxLoadSkBiko;
        public System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox textBoxLoadSkShiiresakimei;
        public System.Windows.Forms.Label label15;
        public System.Windows.Forms.TextBox textBoxLoadSkProject;
        public System.Windows.Forms.Label label16;
        public System.Windows.Forms.TextBox textBoxLoadSkBusho;
        public System.Windows.Forms.Label label17;
        public System.Windows.Forms.TextBox textBoxLoadSkTantosha;
        public System.Windows.Forms.Label label19;
        public System.Windows.Forms.TextBox textBoxLoadSkShanaiBiko;
        public System.Windows.Forms.Label label20;
    }
}
