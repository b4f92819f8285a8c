namespace CALLEMEX
{
    partial class HeaderNyuryokuNyukin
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
            label2 = new System.Windows.Forms.Label();
            label3 = new System.Windows.Forms.Label();
            label4 = new System.Windows.Forms.Label();
            label5 = new System.Windows.Forms.Label();
            label6 = new System.Windows.Forms.Label();
            label13 = new System.Windows.Forms.Label();
            label14 = new System.Windows.Forms.Label();
            label15 = new System.Windows.Forms.Label();
            label16 = new System.Windows.Forms.Label();
            label17 = new System.Windows.Forms.Label();
            label18 = new System.Windows.Forms.Label();
            textBoxNyukinNo = new System.Windows.Forms.TextBox();
            textBoxTokuisakiCd = new System.Windows.Forms.TextBox();
            textBoxTokuisakiAtena = new System.Windows.Forms.TextBox();
            textBoxProjectCd = new System.Windows.Forms.TextBox();
            textBoxProjectMei = new System.Windows.Forms.TextBox();
            textBoxBiko = new System.Windows.Forms.TextBox();
            textBoxShanaiBiko = new System.Windows.Forms.TextBox();
            dateTimePickerNyukinbi = new System.Windows.Forms.DateTimePicker();
            textBoxTantoshaMei = new System.Windows.Forms.TextBox();
            textBoxtantoshaid = new System.Windows.Forms.TextBox();
            textBoxBushomei = new System.Windows.Forms.TextBox();
            textBoxBushoCd = new System.Windows.Forms.TextBox();
            textBoxShoninshamei = new System.Windows.Forms.TextBox();
            textBoxShoninNichiji = new System.Windows.Forms.TextBox();
            textBoxJotai = new System.Windows.Forms.TextBox();
            textBoxYoshinGendogaku = new System.Windows.Forms.TextBox();
            label19 = new System.Windows.Forms.Label();
            textBoxYoshinZandaka = new System.Windows.Forms.TextBox();
            label20 = new System.Windows.Forms.Label();
            textBoxTorihikisakimei = new System.Windows.Forms.TextBox();
            textBoxTorihikisakiCd = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(15, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 19);
            label2.TabIndex = 0;
            label2.Text = "入金No";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(15, 37);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(54, 19);
            label3.TabIndex = 4;
            label3.Text = "得意先";
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(15, 149);
            label4.Name = "label4";
            label4.Size = new System.Drawing.Size(73, 19);
            label4.TabIndex = 10;
            label4.Text = "プロジェクト";
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(15, 205);
            label5.Name = "label5";
            label5.Size = new System.Drawing.Size(39, 19);
            label5.TabIndex = 13;
            label5.Text = "備考";
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(15, 233);
            label6.Name = "label6";
            label6.Size = new System.Drawing.Size(69, 19);
            label6.TabIndex = 15;
            label6.Text = "社内備考";
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(473, 11);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(54, 19);
            label13.TabIndex = 17;
            label13.Text = "担当者";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(766, 9);
            label14.Name = "label14";
            label14.Size = new System.Drawing.Size(39, 19);
            label14.TabIndex = 19;
            label14.Text = "部署";
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(473, 93);
            label15.Name = "label15";
            label15.Size = new System.Drawing.Size(54, 19);
            label15.TabIndex = 25;
            label15.Text = "承認者";
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(473, 63);
            label16.Name = "label16";
            label16.Size = new System.Drawing.Size(69, 19);
            label16.TabIndex = 23;
            label16.Text = "承認日時";
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(473, 120);
            label17.Name = "label17";
            label17.Size = new System.Drawing.Size(39, 19);
            label17.TabIndex = 27;
            label17.Text = "状態";
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(220, 12);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(54, 19);
            label18.TabIndex = 2;
            label18.Text = "入金日";
            // 
            // textBoxNyukinNo
            // 
            textBoxNyukinNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxNyukinNo.Location = new System.Drawing.Point(95, 6);
            textBoxNyukinNo.MaxLength = 10;
            textBoxNyukinNo.Name = "textBoxNyukinNo";
            textBoxNyukinNo.ReadOnly = true;
            textBoxNyukinNo.Size = new System.Drawing.Size(100, 27);
            textBoxNyukinNo.TabIndex = 1;
            textBoxNyukinNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxNyukinNo.WordWrap = false;
            // 
            // textBoxTokuisakiCd
            // 
            textBoxTokuisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxTokuisakiCd.Location = new System.Drawing.Point(95, 34);
            textBoxTokuisakiCd.MaxLength = 20;
            textBoxTokuisakiCd.Name = "textBoxTokuisakiCd";
            textBoxTokuisakiCd.Size = new System.Drawing.Size(201, 27);
            textBoxTokuisakiCd.TabIndex = 5;
            textBoxTokuisakiCd.WordWrap = false;
            // 
            // textBoxTokuisakiAtena
            // 
            textBoxTokuisakiAtena.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxTokuisakiAtena.Location = new System.Drawing.Point(95, 62);
            textBoxTokuisakiAtena.MaxLength = 100;
            textBoxTokuisakiAtena.Name = "textBoxTokuisakiAtena";
            textBoxTokuisakiAtena.Size = new System.Drawing.Size(307, 27);
            textBoxTokuisakiAtena.TabIndex = 6;
            textBoxTokuisakiAtena.WordWrap = false;
            // 
            // textBoxProjectCd
            // 
            textBoxProjectCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxProjectCd.Location = new System.Drawing.Point(95, 146);
            textBoxProjectCd.MaxLength = 40;
            textBoxProjectCd.Name = "textBoxProjectCd";
            textBoxProjectCd.Size = new System.Drawing.Size(201, 27);
            textBoxProjectCd.TabIndex = 11;
            textBoxProjectCd.WordWrap = false;
            // 
            // textBoxProjectMei
            // 
            textBoxProjectMei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxProjectMei.Location = new System.Drawing.Point(95, 174);
            textBoxProjectMei.MaxLength = 100;
            textBoxProjectMei.Name = "textBoxProjectMei";
            textBoxProjectMei.ReadOnly = true;
            textBoxProjectMei.Size = new System.Drawing.Size(360, 27);
            textBoxProjectMei.TabIndex = 12;
            textBoxProjectMei.WordWrap = false;
            // 
            // textBoxBiko
            // 
            textBoxBiko.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxBiko.Location = new System.Drawing.Point(95, 202);
            textBoxBiko.MaxLength = 200;
            textBoxBiko.Name = "textBoxBiko";
            textBoxBiko.Size = new System.Drawing.Size(951, 27);
            textBoxBiko.TabIndex = 14;
            textBoxBiko.WordWrap = false;
            // 
            // textBoxShanaiBiko
            // 
            textBoxShanaiBiko.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxShanaiBiko.Location = new System.Drawing.Point(95, 230);
            textBoxShanaiBiko.MaxLength = 200;
            textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            textBoxShanaiBiko.Size = new System.Drawing.Size(951, 27);
            textBoxShanaiBiko.TabIndex = 16;
            textBoxShanaiBiko.WordWrap = false;
            // 
            // dateTimePickerNyukinbi
            // 
            dateTimePickerNyukinbi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerNyukinbi.Location = new System.Drawing.Point(280, 5);
            dateTimePickerNyukinbi.Name = "dateTimePickerNyukinbi";
            dateTimePickerNyukinbi.Size = new System.Drawing.Size(175, 27);
            dateTimePickerNyukinbi.TabIndex = 3;
            // 
            // textBoxTantoshaMei
            // 
            textBoxTantoshaMei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxTantoshaMei.Location = new System.Drawing.Point(546, 33);
            textBoxTantoshaMei.MaxLength = 40;
            textBoxTantoshaMei.Name = "textBoxTantoshaMei";
            textBoxTantoshaMei.ReadOnly = true;
            textBoxTantoshaMei.Size = new System.Drawing.Size(201, 27);
            textBoxTantoshaMei.TabIndex = 22;
            textBoxTantoshaMei.WordWrap = false;
            // 
            // textBoxtantoshaid
            // 
            textBoxtantoshaid.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxtantoshaid.Location = new System.Drawing.Point(546, 5);
            textBoxtantoshaid.MaxLength = 20;
            textBoxtantoshaid.Name = "textBoxtantoshaid";
            textBoxtantoshaid.Size = new System.Drawing.Size(201, 27);
            textBoxtantoshaid.TabIndex = 18;
            textBoxtantoshaid.WordWrap = false;
            // 
            // textBoxBushomei
            // 
            textBoxBushomei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxBushomei.Location = new System.Drawing.Point(811, 33);
            textBoxBushomei.MaxLength = 100;
            textBoxBushomei.Name = "textBoxBushomei";
            textBoxBushomei.ReadOnly = true;
            textBoxBushomei.Size = new System.Drawing.Size(201, 27);
            textBoxBushomei.TabIndex = 21;
            textBoxBushomei.WordWrap = false;
            // 
            // textBoxBushoCd
            // 
            textBoxBushoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxBushoCd.Location = new System.Drawing.Point(811, 5);
            textBoxBushoCd.MaxLength = 20;
            textBoxBushoCd.Name = "textBoxBushoCd";
            textBoxBushoCd.Size = new System.Drawing.Size(201, 27);
            textBoxBushoCd.TabIndex = 20;
            textBoxBushoCd.WordWrap = false;
            // 
            // textBoxShoninshamei
            // 
            textBoxShoninshamei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninshamei.Location = new System.Drawing.Point(546, 89);
            textBoxShoninshamei.MaxLength = 100;
            textBoxShoninshamei.Name = "textBoxShoninshamei";
            textBoxShoninshamei.ReadOnly = true;
            textBoxShoninshamei.Size = new System.Drawing.Size(201, 27);
            textBoxShoninshamei.TabIndex = 26;
            textBoxShoninshamei.Text = "承認者";
            textBoxShoninshamei.WordWrap = false;
            // 
            // textBoxShoninNichiji
            // 
            textBoxShoninNichiji.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninNichiji.Location = new System.Drawing.Point(546, 61);
            textBoxShoninNichiji.MaxLength = 40;
            textBoxShoninNichiji.Name = "textBoxShoninNichiji";
            textBoxShoninNichiji.ReadOnly = true;
            textBoxShoninNichiji.Size = new System.Drawing.Size(201, 27);
            textBoxShoninNichiji.TabIndex = 24;
            textBoxShoninNichiji.Text = "2020/06/07 10:46";
            textBoxShoninNichiji.WordWrap = false;
            // 
            // textBoxJotai
            // 
            textBoxJotai.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxJotai.Location = new System.Drawing.Point(546, 117);
            textBoxJotai.MaxLength = 100;
            textBoxJotai.Name = "textBoxJotai";
            textBoxJotai.ReadOnly = true;
            textBoxJotai.Size = new System.Drawing.Size(201, 27);
            textBoxJotai.TabIndex = 28;
            textBoxJotai.Text = "新規登録中";
            textBoxJotai.WordWrap = false;
            // 
            // textBoxYoshinGendogaku
            // 
            textBoxYoshinGendogaku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxYoshinGendogaku.Location = new System.Drawing.Point(871, 61);
            textBoxYoshinGendogaku.MaxLength = 4;
            textBoxYoshinGendogaku.Name = "textBoxYoshinGendogaku";
            textBoxYoshinGendogaku.ReadOnly = true;
            textBoxYoshinGendogaku.Size = new System.Drawing.Size(175, 27);
            textBoxYoshinGendogaku.TabIndex = 33;
            textBoxYoshinGendogaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxYoshinGendogaku.WordWrap = false;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(771, 65);
            label19.Name = "label19";
            label19.Size = new System.Drawing.Size(84, 19);
            label19.TabIndex = 32;
            label19.Text = "与信限度額";
            // 
            // textBoxYoshinZandaka
            // 
            textBoxYoshinZandaka.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxYoshinZandaka.Location = new System.Drawing.Point(871, 89);
            textBoxYoshinZandaka.MaxLength = 4;
            textBoxYoshinZandaka.Name = "textBoxYoshinZandaka";
            textBoxYoshinZandaka.ReadOnly = true;
            textBoxYoshinZandaka.Size = new System.Drawing.Size(175, 27);
            textBoxYoshinZandaka.TabIndex = 35;
            textBoxYoshinZandaka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxYoshinZandaka.WordWrap = false;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(771, 92);
            label20.Name = "label20";
            label20.Size = new System.Drawing.Size(69, 19);
            label20.TabIndex = 34;
            label20.Text = "与信残高";
            // 
            // textBoxTorihikisakimei
            // 
            textBoxTorihikisakimei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxTorihikisakimei.Location = new System.Drawing.Point(95, 118);
            textBoxTorihikisakimei.MaxLength = 100;
            textBoxTorihikisakimei.Name = "textBoxTorihikisakimei";
            textBoxTorihikisakimei.ReadOnly = true;
            textBoxTorihikisakimei.Size = new System.Drawing.Size(360, 27);
            textBoxTorihikisakimei.TabIndex = 38;
            textBoxTorihikisakimei.TabStop = false;
            textBoxTorihikisakimei.WordWrap = false;
            // 
            // textBoxTorihikisakiCd
            // 
            textBoxTorihikisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxTorihikisakiCd.Location = new System.Drawing.Point(95, 90);
            textBoxTorihikisakiCd.MaxLength = 20;
            textBoxTorihikisakiCd.Name = "textBoxTorihikisakiCd";
            textBoxTorihikisakiCd.ReadOnly = true;
            textBoxTorihikisakiCd.Size = new System.Drawing.Size(201, 27);
            textBoxTorihikisakiCd.TabIndex = 37;
            textBoxTorihikisakiCd.TabStop = false;
            textBoxTorihikisakiCd.WordWrap = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 93);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(54, 19);
            label1.TabIndex = 36;
            label1.Text = "取引先";
            // 
            // HeaderNyuryokuNyukin
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(textBoxTorihikisakimei);
            Controls.Add(textBoxTorihikisakiCd);
            Controls.Add(label1);
            Controls.Add(textBoxYoshinZandaka);
            Controls.Add(label20);
            Controls.Add(textBoxYoshinGendogaku);
            Controls.Add(label19);
            Controls.Add(textBoxJotai);
            Controls.Add(textBoxShoninshamei);
            Controls.Add(textBoxShoninNichiji);
            Controls.Add(textBoxBushomei);
            Controls.Add(textBoxBushoCd);
            Controls.Add(textBoxTantoshaMei);
            Controls.Add(textBoxtantoshaid);
            Controls.Add(dateTimePickerNyukinbi);
            Controls.Add(textBoxShanaiBiko);
            Controls.Add(textBoxBiko);
            Controls.Add(textBoxProjectMei);
            Controls.Add(textBoxProjectCd);
            Controls.Add(textBoxTokuisakiAtena);
            Controls.Add(textBoxTokuisakiCd);
            Controls.Add(textBoxNyukinNo);
            Controls.Add(label18);
            Controls.Add(label17);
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
            Name = "HeaderNyuryokuNyukin";
            Size = new System.Drawing.Size(1232, 287);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label14;
        private System.Windows.Forms.Label label15;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label18;
        public System.Windows.Forms.TextBox textBoxNyukinNo;
        public System.Windows.Forms.TextBox textBoxTokuisakiCd;
        public System.Windows.Forms.TextBox textBoxTokuisakiAtena;
        public System.Windows.Forms.TextBox textBoxProjectCd;
        public System.Windows.Forms.TextBox textBoxProjectMei;
        public System.Windows.Forms.TextBox textBoxBiko;
        public System.Windows.Forms.TextBox textBoxShanaiBiko;
        public System.Windows.Forms.DateTimePicker dateTimePickerNyukinbi;
        public System.Windows.Forms.TextBox textBoxTantoshaMei;
        public System.Windows.Forms.TextBox textBoxtantoshaid;
        public System.Windows.Forms.TextBox textBoxBushomei;
        public System.Windows.Forms.TextBox textBoxBushoCd;
        public System.Windows.Forms.TextBox textBoxShoninshamei;
        public System.Windows.Forms.TextBox textBoxShoninNichiji;
        public System.Windows.Forms.TextBox textBoxJotai;
        public System.Windows.Forms.TextBox textBoxYoshinGendogaku;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.TextBox textBoxYoshinZandaka;
        private System.Windows.Forms.Label label20;
        public System.Windows.Forms.TextBox textBoxTorihikisakimei;
        public System.Windows.Forms.TextBox textBoxTorihikisakiCd;
        private System.Windows.Forms.Label label1;
    }
}
