namespace CALLEMEX
{
    partial class HeaderNyuryokuKoteiShisan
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
            textBoxKoteiShisanNo = new System.Windows.Forms.TextBox();
            label2 = new System.Windows.Forms.Label();
            textBoxShisanmei = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            comboBoxShisanShurui = new System.Windows.Forms.ComboBox();
            label4 = new System.Windows.Forms.Label();
            textBoxSecchibasho = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            textBoxSuryo = new System.Windows.Forms.TextBox();
            textBoxTanimei = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            dateTimePickerShutokubi = new System.Windows.Forms.DateTimePicker();
            label7 = new System.Windows.Forms.Label();
            dateTimePickerKyoyobi = new System.Windows.Forms.DateTimePicker();
            label8 = new System.Windows.Forms.Label();
            textBoxShutokuGenka = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            textBoxProjectCd = new System.Windows.Forms.TextBox();
            textBoxProjectMei = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            comboBoxShokyakuHoho = new System.Windows.Forms.ComboBox();
            label11 = new System.Windows.Forms.Label();
            textBoxTaiyoNensu = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            textBoxShokyakuritsu = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            textBoxKaiteiShokyakuritsu = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            textBoxHoshoritsu = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            textBoxZanzonKagaku = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            textBoxtantoshaid = new System.Windows.Forms.TextBox();
            textBoxTantoshaMei = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            textBoxBushoCd = new System.Windows.Forms.TextBox();
            textBoxBushomei = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            textBoxShoninNichiji = new System.Windows.Forms.TextBox();
            label19 = new System.Windows.Forms.Label();
            textBoxShoninshamei = new System.Windows.Forms.TextBox();
            label20 = new System.Windows.Forms.Label();
            textBoxJotai = new System.Windows.Forms.TextBox();
            label21 = new System.Windows.Forms.Label();
            textBoxBiko = new System.Windows.Forms.TextBox();
            label22 = new System.Windows.Forms.Label();
            textBoxShanaiBiko = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 9);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "固定資産No";
            // 
            // textBoxKoteiShisanNo
            // 
            textBoxKoteiShisanNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxKoteiShisanNo.Location = new System.Drawing.Point(110, 6);
            textBoxKoteiShisanNo.Name = "textBoxKoteiShisanNo";
            textBoxKoteiShisanNo.ReadOnly = true;
            textBoxKoteiShisanNo.Size = new System.Drawing.Size(120, 27);
            textBoxKoteiShisanNo.TabIndex = 1;
            textBoxKoteiShisanNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(15, 39);
            label2.Name = "label2";
            label2.TabIndex = 2;
            label2.Text = "資産名";
            // 
            // textBoxShisanmei
            // 
            textBoxShisanmei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxShisanmei.Location = new System.Drawing.Point(110, 36);
            textBoxShisanmei.Name = "textBoxShisanmei";
            textBoxShisanmei.Size = new System.Drawing.Size(420, 27);
            textBoxShisanmei.TabIndex = 3;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(15, 69);
            label3.Name = "label3";
            label3.TabIndex = 4;
            label3.Text = "資産種類";
            // 
            // comboBoxShisanShurui
            // 
            comboBoxShisanShurui.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxShisanShurui.FormattingEnabled = true;
            comboBoxShisanShurui.Location = new System.Drawing.Point(110, 66);
            comboBoxShisanShurui.Name = "comboBoxShisanShurui";
            comboBoxShisanShurui.Size = new System.Drawing.Size(200, 27);
            comboBoxShisanShurui.TabIndex = 5;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(15, 99);
            label4.Name = "label4";
            label4.TabIndex = 6;
            label4.Text = "設置場所";
            // 
            // textBoxSecchibasho
            // 
            textBoxSecchibasho.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxSecchibasho.Location = new System.Drawing.Point(110, 96);
            textBoxSecchibasho.Name = "textBoxSecchibasho";
            textBoxSecchibasho.Size = new System.Drawing.Size(420, 27);
            textBoxSecchibasho.TabIndex = 7;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(15, 129);
            label5.Name = "label5";
            label5.TabIndex = 8;
            label5.Text = "数量";
            // 
            // textBoxSuryo
            // 
            textBoxSuryo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxSuryo.Location = new System.Drawing.Point(110, 126);
            textBoxSuryo.Name = "textBoxSuryo";
            textBoxSuryo.Size = new System.Drawing.Size(100, 27);
            textBoxSuryo.TabIndex = 9;
            textBoxSuryo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // textBoxTanimei
            // 
            textBoxTanimei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxTanimei.Location = new System.Drawing.Point(216, 126);
            textBoxTanimei.Name = "textBoxTanimei";
            textBoxTanimei.Size = new System.Drawing.Size(100, 27);
            textBoxTanimei.TabIndex = 10;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(15, 159);
            label6.Name = "label6";
            label6.TabIndex = 11;
            label6.Text = "取得日";
            // 
            // dateTimePickerShutokubi
            // 
            dateTimePickerShutokubi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerShutokubi.Location = new System.Drawing.Point(110, 156);
            dateTimePickerShutokubi.Name = "dateTimePickerShutokubi";
            dateTimePickerShutokubi.Size = new System.Drawing.Size(160, 27);
            dateTimePickerShutokubi.TabIndex = 12;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(15, 189);
            label7.Name = "label7";
            label7.TabIndex = 13;
            label7.Text = "供用日";
            // 
            // dateTimePickerKyoyobi
            // 
            dateTimePickerKyoyobi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerKyoyobi.Location = new System.Drawing.Point(110, 186);
            dateTimePickerKyoyobi.Name = "dateTimePickerKyoyobi";
            dateTimePickerKyoyobi.Size = new System.Drawing.Size(160, 27);
            dateTimePickerKyoyobi.TabIndex = 14;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(15, 219);
            label8.Name = "label8";
            label8.TabIndex = 15;
            label8.Text = "取得原価";
            // 
            // textBoxShutokuGenka
            // 
            textBoxShutokuGenka.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxShutokuGenka.Location = new System.Drawing.Point(110, 216);
            textBoxShutokuGenka.Name = "textBoxShutokuGenka";
            textBoxShutokuGenka.Size = new System.Drawing.Size(160, 27);
            textBoxShutokuGenka.TabIndex = 16;
            textBoxShutokuGenka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(15, 249);
            label9.Name = "label9";
            label9.TabIndex = 17;
            label9.Text = "プロジェクト";
            // 
            // textBoxProjectCd
            // 
            textBoxProjectCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxProjectCd.Location = new System.Drawing.Point(110, 246);
            textBoxProjectCd.Name = "textBoxProjectCd";
            textBoxProjectCd.Size = new System.Drawing.Size(150, 27);
            textBoxProjectCd.TabIndex = 18;
            // 
            // textBoxProjectMei
            // 
            textBoxProjectMei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxProjectMei.Location = new System.Drawing.Point(266, 246);
            textBoxProjectMei.Name = "textBoxProjectMei";
            textBoxProjectMei.ReadOnly = true;
            textBoxProjectMei.Size = new System.Drawing.Size(270, 27);
            textBoxProjectMei.TabIndex = 19;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(560, 159);
            label10.Name = "label10";
            label10.TabIndex = 20;
            label10.Text = "償却方法";
            // 
            // comboBoxShokyakuHoho
            // 
            comboBoxShokyakuHoho.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxShokyakuHoho.FormattingEnabled = true;
            comboBoxShokyakuHoho.Location = new System.Drawing.Point(655, 156);
            comboBoxShokyakuHoho.Name = "comboBoxShokyakuHoho";
            comboBoxShokyakuHoho.Size = new System.Drawing.Size(200, 27);
            comboBoxShokyakuHoho.TabIndex = 21;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(560, 189);
            label11.Name = "label11";
            label11.TabIndex = 22;
            label11.Text = "耐用年数";
            // 
            // textBoxTaiyoNensu
            // 
            textBoxTaiyoNensu.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxTaiyoNensu.Location = new System.Drawing.Point(655, 186);
            textBoxTaiyoNensu.Name = "textBoxTaiyoNensu";
            textBoxTaiyoNensu.Size = new System.Drawing.Size(100, 27);
            textBoxTaiyoNensu.TabIndex = 23;
            textBoxTaiyoNensu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(560, 219);
            label12.Name = "label12";
            label12.TabIndex = 24;
            label12.Text = "償却率";
            // 
            // textBoxShokyakuritsu
            // 
            textBoxShokyakuritsu.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxShokyakuritsu.Location = new System.Drawing.Point(655, 216);
            textBoxShokyakuritsu.Name = "textBoxShokyakuritsu";
            textBoxShokyakuritsu.Size = new System.Drawing.Size(100, 27);
            textBoxShokyakuritsu.TabIndex = 25;
            textBoxShokyakuritsu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(560, 249);
            label13.Name = "label13";
            label13.TabIndex = 26;
            label13.Text = "改定償却率";
            // 
            // textBoxKaiteiShokyakuritsu
            // 
            textBoxKaiteiShokyakuritsu.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxKaiteiShokyakuritsu.Location = new System.Drawing.Point(655, 246);
            textBoxKaiteiShokyakuritsu.Name = "textBoxKaiteiShokyakuritsu";
            textBoxKaiteiShokyakuritsu.Size = new System.Drawing.Size(100, 27);
            textBoxKaiteiShokyakuritsu.TabIndex = 27;
            textBoxKaiteiShokyakuritsu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(560, 279);
            label14.Name = "label14";
            label14.TabIndex = 28;
            label14.Text = "保証率";
            // 
            // textBoxHoshoritsu
            // 
            textBoxHoshoritsu.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxHoshoritsu.Location = new System.Drawing.Point(655, 276);
            textBoxHoshoritsu.Name = "textBoxHoshoritsu";
            textBoxHoshoritsu.Size = new System.Drawing.Size(100, 27);
            textBoxHoshoritsu.TabIndex = 29;
            textBoxHoshoritsu.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(560, 309);
            label15.Name = "label15";
            label15.TabIndex = 30;
            label15.Text = "残存価額";
            // 
            // textBoxZanzonKagaku
            // 
            textBoxZanzonKagaku.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxZanzonKagaku.Location = new System.Drawing.Point(655, 306);
            textBoxZanzonKagaku.Name = "textBoxZanzonKagaku";
            textBoxZanzonKagaku.Size = new System.Drawing.Size(160, 27);
            textBoxZanzonKagaku.TabIndex = 31;
            textBoxZanzonKagaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(560, 9);
            label16.Name = "label16";
            label16.TabIndex = 32;
            label16.Text = "担当者";
            // 
            // textBoxtantoshaid
            // 
            textBoxtantoshaid.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxtantoshaid.Location = new System.Drawing.Point(655, 6);
            textBoxtantoshaid.Name = "textBoxtantoshaid";
            textBoxtantoshaid.Size = new System.Drawing.Size(110, 27);
            textBoxtantoshaid.TabIndex = 33;
            // 
            // textBoxTantoshaMei
            // 
            textBoxTantoshaMei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxTantoshaMei.Location = new System.Drawing.Point(771, 6);
            textBoxTantoshaMei.Name = "textBoxTantoshaMei";
            textBoxTantoshaMei.ReadOnly = true;
            textBoxTantoshaMei.Size = new System.Drawing.Size(220, 27);
            textBoxTantoshaMei.TabIndex = 34;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(560, 39);
            label17.Name = "label17";
            label17.TabIndex = 35;
            label17.Text = "部署";
            // 
            // textBoxBushoCd
            // 
            textBoxBushoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxBushoCd.Location = new System.Drawing.Point(655, 36);
            textBoxBushoCd.Name = "textBoxBushoCd";
            textBoxBushoCd.Size = new System.Drawing.Size(110, 27);
            textBoxBushoCd.TabIndex = 36;
            // 
            // textBoxBushomei
            // 
            textBoxBushomei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxBushomei.Location = new System.Drawing.Point(771, 36);
            textBoxBushomei.Name = "textBoxBushomei";
            textBoxBushomei.ReadOnly = true;
            textBoxBushomei.Size = new System.Drawing.Size(220, 27);
            textBoxBushomei.TabIndex = 37;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(560, 69);
            label18.Name = "label18";
            label18.TabIndex = 38;
            label18.Text = "承認日時";
            // 
            // textBoxShoninNichiji
            // 
            textBoxShoninNichiji.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninNichiji.Location = new System.Drawing.Point(655, 66);
            textBoxShoninNichiji.Name = "textBoxShoninNichiji";
            textBoxShoninNichiji.ReadOnly = true;
            textBoxShoninNichiji.Size = new System.Drawing.Size(200, 27);
            textBoxShoninNichiji.TabIndex = 39;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(560, 99);
            label19.Name = "label19";
            label19.TabIndex = 40;
            label19.Text = "承認者";
            // 
            // textBoxShoninshamei
            // 
            textBoxShoninshamei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninshamei.Location = new System.Drawing.Point(655, 96);
            textBoxShoninshamei.Name = "textBoxShoninshamei";
            textBoxShoninshamei.ReadOnly = true;
            textBoxShoninshamei.Size = new System.Drawing.Size(200, 27);
            textBoxShoninshamei.TabIndex = 41;
            // 
            // label20
            // 
            label20.AutoSize = true;
            label20.Location = new System.Drawing.Point(560, 129);
            label20.Name = "label20";
            label20.TabIndex = 42;
            label20.Text = "状態";
            // 
            // textBoxJotai
            // 
            textBoxJotai.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxJotai.Location = new System.Drawing.Point(655, 126);
            textBoxJotai.Name = "textBoxJotai";
            textBoxJotai.ReadOnly = true;
            textBoxJotai.Size = new System.Drawing.Size(200, 27);
            textBoxJotai.TabIndex = 43;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(15, 339);
            label21.Name = "label21";
            label21.TabIndex = 44;
            label21.Text = "備考";
            // 
            // textBoxBiko
            // 
            textBoxBiko.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxBiko.Location = new System.Drawing.Point(110, 336);
            textBoxBiko.Name = "textBoxBiko";
            textBoxBiko.Size = new System.Drawing.Size(880, 27);
            textBoxBiko.TabIndex = 45;
            // 
            // label22
            // 
            label22.AutoSize = true;
            label22.Location = new System.Drawing.Point(15, 369);
            label22.Name = "label22";
            label22.TabIndex = 46;
            label22.Text = "社内備考";
            // 
            // textBoxShanaiBiko
            // 
            textBoxShanaiBiko.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxShanaiBiko.Location = new System.Drawing.Point(110, 366);
            textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            textBoxShanaiBiko.Size = new System.Drawing.Size(880, 27);
            textBoxShanaiBiko.TabIndex = 47;
            // 
            // HeaderNyuryokuKoteiShisan
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(textBoxShanaiBiko);
            Controls.Add(label22);
            Controls.Add(textBoxBiko);
            Controls.Add(label21);
            Controls.Add(textBoxJotai);
            Controls.Add(label20);
            Controls.Add(textBoxShoninshamei);
            Controls.Add(label19);
            Controls.Add(textBoxShoninNichiji);
            Controls.Add(label18);
            Controls.Add(textBoxBushomei);
            Controls.Add(textBoxBushoCd);
            Controls.Add(label17);
            Controls.Add(textBoxTantoshaMei);
            Controls.Add(textBoxtantoshaid);
            Controls.Add(label16);
            Controls.Add(textBoxZanzonKagaku);
            Controls.Add(label15);
            Controls.Add(textBoxHoshoritsu);
            Controls.Add(label14);
            Controls.Add(textBoxKaiteiShokyakuritsu);
            Controls.Add(label13);
            Controls.Add(textBoxShokyakuritsu);
            Controls.Add(label12);
            Controls.Add(textBoxTaiyoNensu);
            Controls.Add(label11);
            Controls.Add(comboBoxShokyakuHoho);
            Controls.Add(label10);
            Controls.Add(textBoxProjectMei);
            Controls.Add(textBoxProjectCd);
            Controls.Add(label9);
            Controls.Add(textBoxShutokuGenka);
            Controls.Add(label8);
            Controls.Add(dateTimePickerKyoyobi);
            Controls.Add(label7);
            Controls.Add(dateTimePickerShutokubi);
            Controls.Add(label6);
            Controls.Add(textBoxTanimei);
            Controls.Add(textBoxSuryo);
            Controls.Add(label5);
            Controls.Add(textBoxSecchibasho);
            Controls.Add(label4);
            Controls.Add(comboBoxShisanShurui);
            Controls.Add(label3);
            Controls.Add(textBoxShisanmei);
            Controls.Add(label2);
            Controls.Add(textBoxKoteiShisanNo);
            Controls.Add(label1);
            Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            Name = "HeaderNyuryokuKoteiShisan";
            Size = new System.Drawing.Size(1232, 406);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxKoteiShisanNo;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBoxShisanmei;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.ComboBox comboBoxShisanShurui;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxSecchibasho;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBoxSuryo;
        public System.Windows.Forms.TextBox textBoxTanimei;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.DateTimePicker dateTimePickerShutokubi;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.DateTimePicker dateTimePickerKyoyobi;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox textBoxShutokuGenka;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox textBoxProjectCd;
        public System.Windows.Forms.TextBox textBoxProjectMei;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.ComboBox comboBoxShokyakuHoho;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox textBoxTaiyoNensu;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox textBoxShokyakuritsu;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.TextBox textBoxKaiteiShokyakuritsu;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.TextBox textBoxHoshoritsu;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.TextBox textBoxZanzonKagaku;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.TextBox textBoxtantoshaid;
        public System.Windows.Forms.TextBox textBoxTantoshaMei;
        private System.Windows.Forms.Label label17;
        public System.Windows.Forms.TextBox textBoxBushoCd;
        public System.Windows.Forms.TextBox textBoxBushomei;
        private System.Windows.Forms.Label label18;
        public System.Windows.Forms.TextBox textBoxShoninNichiji;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.TextBox textBoxShoninshamei;
        private System.Windows.Forms.Label label20;
        public System.Windows.Forms.TextBox textBoxJotai;
        private System.Windows.Forms.Label label21;
        public System.Windows.Forms.TextBox textBoxBiko;
        private System.Windows.Forms.Label label22;
        public System.Windows.Forms.TextBox textBoxShanaiBiko;
    }
}
