namespace CALLEMEX
{
    partial class HeaderNyuryokuJuchu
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
            textBoxJuchuNo = new System.Windows.Forms.TextBox();
            dateTimePickerJuchubi = new System.Windows.Forms.DateTimePicker();
            label2 = new System.Windows.Forms.Label();
            textBoxTokuisakiCd = new System.Windows.Forms.TextBox();
            textBoxTokuisakiAtena = new System.Windows.Forms.TextBox();
            label3 = new System.Windows.Forms.Label();
            textBoxTorihikisakiCd = new System.Windows.Forms.TextBox();
            textBoxTorihikisakimei = new System.Windows.Forms.TextBox();
            label4 = new System.Windows.Forms.Label();
            textBoxTankaRankCd = new System.Windows.Forms.TextBox();
            textBoxTankaRankmei = new System.Windows.Forms.TextBox();
            label5 = new System.Windows.Forms.Label();
            textBoxProjectCd = new System.Windows.Forms.TextBox();
            textBoxProjectMei = new System.Windows.Forms.TextBox();
            label6 = new System.Windows.Forms.Label();
            textBoxMitsumoriNo = new System.Windows.Forms.TextBox();
            label7 = new System.Windows.Forms.Label();
            textBoxKyakusakiChumonNo = new System.Windows.Forms.TextBox();
            label8 = new System.Windows.Forms.Label();
            textBoxtantoshaid = new System.Windows.Forms.TextBox();
            textBoxTantoshaMei = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            textBoxBushoCd = new System.Windows.Forms.TextBox();
            textBoxBushomei = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            textBoxShoninNichiji = new System.Windows.Forms.TextBox();
            label11 = new System.Windows.Forms.Label();
            textBoxShoninshamei = new System.Windows.Forms.TextBox();
            label12 = new System.Windows.Forms.Label();
            textBoxJotai = new System.Windows.Forms.TextBox();
            label13 = new System.Windows.Forms.Label();
            textBoxBiko = new System.Windows.Forms.TextBox();
            label14 = new System.Windows.Forms.Label();
            textBoxShanaiBiko = new System.Windows.Forms.TextBox();
            label15 = new System.Windows.Forms.Label();
            textBoxYoshinGendogaku = new System.Windows.Forms.TextBox();
            label16 = new System.Windows.Forms.Label();
            textBoxYoshinZandaka = new System.Windows.Forms.TextBox();
            label17 = new System.Windows.Forms.Label();
            textBoxZeinukiKingaku = new System.Windows.Forms.TextBox();
            label18 = new System.Windows.Forms.Label();
            textBoxShohizeiKingaku = new System.Windows.Forms.TextBox();
            label19 = new System.Windows.Forms.Label();
            textBoxZeikomiKingaku = new System.Windows.Forms.TextBox();
            SuspendLayout();
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 9);
            label1.Name = "label1";
            label1.TabIndex = 0;
            label1.Text = "受注No";
            // 
            // textBoxJuchuNo
            // 
            textBoxJuchuNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxJuchuNo.Location = new System.Drawing.Point(110, 6);
            textBoxJuchuNo.Name = "textBoxJuchuNo";
            textBoxJuchuNo.ReadOnly = true;
            textBoxJuchuNo.Size = new System.Drawing.Size(120, 27);
            textBoxJuchuNo.TabIndex = 1;
            textBoxJuchuNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // dateTimePickerJuchubi
            // 
            dateTimePickerJuchubi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerJuchubi.Location = new System.Drawing.Point(236, 6);
            dateTimePickerJuchubi.Name = "dateTimePickerJuchubi";
            dateTimePickerJuchubi.Size = new System.Drawing.Size(160, 27);
            dateTimePickerJuchubi.TabIndex = 2;
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(15, 39);
            label2.Name = "label2";
            label2.TabIndex = 3;
            label2.Text = "得意先";
            // 
            // textBoxTokuisakiCd
            // 
            textBoxTokuisakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxTokuisakiCd.Location = new System.Drawing.Point(110, 36);
            textBoxTokuisakiCd.Name = "textBoxTokuisakiCd";
            textBoxTokuisakiCd.Size = new System.Drawing.Size(150, 27);
            textBoxTokuisakiCd.TabIndex = 4;
            // 
            // textBoxTokuisakiAtena
            // 
            textBoxTokuisakiAtena.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxTokuisakiAtena.Location = new System.Drawing.Point(266, 36);
            textBoxTokuisakiAtena.Name = "textBoxTokuisakiAtena";
            textBoxTokuisakiAtena.Size = new System.Drawing.Size(300, 27);
            textBoxTokuisakiAtena.TabIndex = 5;
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.Location = new System.Drawing.Point(15, 69);
            label3.Name = "label3";
            label3.TabIndex = 6;
            label3.Text = "取引先";
            // 
            // textBoxTorihikisakiCd
            // 
            textBoxTorihikisakiCd.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxTorihikisakiCd.Location = new System.Drawing.Point(110, 66);
            textBoxTorihikisakiCd.Name = "textBoxTorihikisakiCd";
            textBoxTorihikisakiCd.ReadOnly = true;
            textBoxTorihikisakiCd.Size = new System.Drawing.Size(150, 27);
            textBoxTorihikisakiCd.TabIndex = 7;
            // 
            // textBoxTorihikisakimei
            // 
            textBoxTorihikisakimei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxTorihikisakimei.Location = new System.Drawing.Point(266, 66);
            textBoxTorihikisakimei.Name = "textBoxTorihikisakimei";
            textBoxTorihikisakimei.ReadOnly = true;
            textBoxTorihikisakimei.Size = new System.Drawing.Size(300, 27);
            textBoxTorihikisakimei.TabIndex = 8;
            // 
            // label4
            // 
            label4.AutoSize = true;
            label4.Location = new System.Drawing.Point(15, 99);
            label4.Name = "label4";
            label4.TabIndex = 9;
            label4.Text = "単価ランク";
            // 
            // textBoxTankaRankCd
            // 
            textBoxTankaRankCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxTankaRankCd.Location = new System.Drawing.Point(110, 96);
            textBoxTankaRankCd.Name = "textBoxTankaRankCd";
            textBoxTankaRankCd.Size = new System.Drawing.Size(150, 27);
            textBoxTankaRankCd.TabIndex = 10;
            // 
            // textBoxTankaRankmei
            // 
            textBoxTankaRankmei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxTankaRankmei.Location = new System.Drawing.Point(266, 96);
            textBoxTankaRankmei.Name = "textBoxTankaRankmei";
            textBoxTankaRankmei.ReadOnly = true;
            textBoxTankaRankmei.Size = new System.Drawing.Size(300, 27);
            textBoxTankaRankmei.TabIndex = 11;
            // 
            // label5
            // 
            label5.AutoSize = true;
            label5.Location = new System.Drawing.Point(15, 129);
            label5.Name = "label5";
            label5.TabIndex = 12;
            label5.Text = "プロジェクト";
            // 
            // textBoxProjectCd
            // 
            textBoxProjectCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxProjectCd.Location = new System.Drawing.Point(110, 126);
            textBoxProjectCd.Name = "textBoxProjectCd";
            textBoxProjectCd.Size = new System.Drawing.Size(150, 27);
            textBoxProjectCd.TabIndex = 13;
            // 
            // textBoxProjectMei
            // 
            textBoxProjectMei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxProjectMei.Location = new System.Drawing.Point(266, 126);
            textBoxProjectMei.Name = "textBoxProjectMei";
            textBoxProjectMei.ReadOnly = true;
            textBoxProjectMei.Size = new System.Drawing.Size(270, 27);
            textBoxProjectMei.TabIndex = 14;
            // 
            // label6
            // 
            label6.AutoSize = true;
            label6.Location = new System.Drawing.Point(15, 159);
            label6.Name = "label6";
            label6.TabIndex = 15;
            label6.Text = "見積No";
            // 
            // textBoxMitsumoriNo
            // 
            textBoxMitsumoriNo.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxMitsumoriNo.Location = new System.Drawing.Point(110, 156);
            textBoxMitsumoriNo.Name = "textBoxMitsumoriNo";
            textBoxMitsumoriNo.ReadOnly = true;
            textBoxMitsumoriNo.Size = new System.Drawing.Size(120, 27);
            textBoxMitsumoriNo.TabIndex = 16;
            textBoxMitsumoriNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.Location = new System.Drawing.Point(15, 189);
            label7.Name = "label7";
            label7.TabIndex = 17;
            label7.Text = "客先注文No";
            // 
            // textBoxKyakusakiChumonNo
            // 
            textBoxKyakusakiChumonNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxKyakusakiChumonNo.Location = new System.Drawing.Point(110, 186);
            textBoxKyakusakiChumonNo.Name = "textBoxKyakusakiChumonNo";
            textBoxKyakusakiChumonNo.Size = new System.Drawing.Size(200, 27);
            textBoxKyakusakiChumonNo.TabIndex = 18;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(560, 9);
            label8.Name = "label8";
            label8.TabIndex = 19;
            label8.Text = "担当者";
            // 
            // textBoxtantoshaid
            // 
            textBoxtantoshaid.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxtantoshaid.Location = new System.Drawing.Point(655, 6);
            textBoxtantoshaid.Name = "textBoxtantoshaid";
            textBoxtantoshaid.Size = new System.Drawing.Size(110, 27);
            textBoxtantoshaid.TabIndex = 20;
            // 
            // textBoxTantoshaMei
            // 
            textBoxTantoshaMei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxTantoshaMei.Location = new System.Drawing.Point(771, 6);
            textBoxTantoshaMei.Name = "textBoxTantoshaMei";
            textBoxTantoshaMei.ReadOnly = true;
            textBoxTantoshaMei.Size = new System.Drawing.Size(220, 27);
            textBoxTantoshaMei.TabIndex = 21;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(560, 39);
            label9.Name = "label9";
            label9.TabIndex = 22;
            label9.Text = "部署";
            // 
            // textBoxBushoCd
            // 
            textBoxBushoCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxBushoCd.Location = new System.Drawing.Point(655, 36);
            textBoxBushoCd.Name = "textBoxBushoCd";
            textBoxBushoCd.Size = new System.Drawing.Size(110, 27);
            textBoxBushoCd.TabIndex = 23;
            // 
            // textBoxBushomei
            // 
            textBoxBushomei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxBushomei.Location = new System.Drawing.Point(771, 36);
            textBoxBushomei.Name = "textBoxBushomei";
            textBoxBushomei.ReadOnly = true;
            textBoxBushomei.Size = new System.Drawing.Size(220, 27);
            textBoxBushomei.TabIndex = 24;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(560, 69);
            label10.Name = "label10";
            label10.TabIndex = 25;
            label10.Text = "承認日時";
            // 
            // textBoxShoninNichiji
            // 
            textBoxShoninNichiji.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninNichiji.Location = new System.Drawing.Point(655, 66);
            textBoxShoninNichiji.Name = "textBoxShoninNichiji";
            textBoxShoninNichiji.ReadOnly = true;
            textBoxShoninNichiji.Size = new System.Drawing.Size(200, 27);
            textBoxShoninNichiji.TabIndex = 26;
            // 
            // label11
            // 
            label11.AutoSize = true;
            label11.Location = new System.Drawing.Point(560, 99);
            label11.Name = "label11";
            label11.TabIndex = 27;
            label11.Text = "承認者";
            // 
            // textBoxShoninshamei
            // 
            textBoxShoninshamei.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShoninshamei.Location = new System.Drawing.Point(655, 96);
            textBoxShoninshamei.Name = "textBoxShoninshamei";
            textBoxShoninshamei.ReadOnly = true;
            textBoxShoninshamei.Size = new System.Drawing.Size(200, 27);
            textBoxShoninshamei.TabIndex = 28;
            // 
            // label12
            // 
            label12.AutoSize = true;
            label12.Location = new System.Drawing.Point(560, 129);
            label12.Name = "label12";
            label12.TabIndex = 29;
            label12.Text = "状態";
            // 
            // textBoxJotai
            // 
            textBoxJotai.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxJotai.Location = new System.Drawing.Point(655, 126);
            textBoxJotai.Name = "textBoxJotai";
            textBoxJotai.ReadOnly = true;
            textBoxJotai.Size = new System.Drawing.Size(200, 27);
            textBoxJotai.TabIndex = 30;
            // 
            // label13
            // 
            label13.AutoSize = true;
            label13.Location = new System.Drawing.Point(15, 309);
            label13.Name = "label13";
            label13.TabIndex = 31;
            label13.Text = "備考";
            // 
            // textBoxBiko
            // 
            textBoxBiko.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxBiko.Location = new System.Drawing.Point(110, 306);
            textBoxBiko.Name = "textBoxBiko";
            textBoxBiko.Size = new System.Drawing.Size(880, 27);
            textBoxBiko.TabIndex = 32;
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.Location = new System.Drawing.Point(15, 339);
            label14.Name = "label14";
            label14.TabIndex = 33;
            label14.Text = "社内備考";
            // 
            // textBoxShanaiBiko
            // 
            textBoxShanaiBiko.Anchor = System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left | System.Windows.Forms.AnchorStyles.Right;
            textBoxShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxShanaiBiko.Location = new System.Drawing.Point(110, 336);
            textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            textBoxShanaiBiko.Size = new System.Drawing.Size(880, 27);
            textBoxShanaiBiko.TabIndex = 34;
            // 
            // label15
            // 
            label15.AutoSize = true;
            label15.Location = new System.Drawing.Point(560, 159);
            label15.Name = "label15";
            label15.TabIndex = 35;
            label15.Text = "与信限度額";
            // 
            // textBoxYoshinGendogaku
            // 
            textBoxYoshinGendogaku.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxYoshinGendogaku.Location = new System.Drawing.Point(655, 156);
            textBoxYoshinGendogaku.Name = "textBoxYoshinGendogaku";
            textBoxYoshinGendogaku.ReadOnly = true;
            textBoxYoshinGendogaku.Size = new System.Drawing.Size(160, 27);
            textBoxYoshinGendogaku.TabIndex = 36;
            textBoxYoshinGendogaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label16
            // 
            label16.AutoSize = true;
            label16.Location = new System.Drawing.Point(560, 189);
            label16.Name = "label16";
            label16.TabIndex = 37;
            label16.Text = "与信残高";
            // 
            // textBoxYoshinZandaka
            // 
            textBoxYoshinZandaka.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxYoshinZandaka.Location = new System.Drawing.Point(655, 186);
            textBoxYoshinZandaka.Name = "textBoxYoshinZandaka";
            textBoxYoshinZandaka.ReadOnly = true;
            textBoxYoshinZandaka.Size = new System.Drawing.Size(160, 27);
            textBoxYoshinZandaka.TabIndex = 38;
            textBoxYoshinZandaka.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label17
            // 
            label17.AutoSize = true;
            label17.Location = new System.Drawing.Point(560, 219);
            label17.Name = "label17";
            label17.TabIndex = 39;
            label17.Text = "税抜金額";
            // 
            // textBoxZeinukiKingaku
            // 
            textBoxZeinukiKingaku.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxZeinukiKingaku.Location = new System.Drawing.Point(655, 216);
            textBoxZeinukiKingaku.Name = "textBoxZeinukiKingaku";
            textBoxZeinukiKingaku.ReadOnly = true;
            textBoxZeinukiKingaku.Size = new System.Drawing.Size(160, 27);
            textBoxZeinukiKingaku.TabIndex = 40;
            textBoxZeinukiKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label18
            // 
            label18.AutoSize = true;
            label18.Location = new System.Drawing.Point(560, 249);
            label18.Name = "label18";
            label18.TabIndex = 41;
            label18.Text = "消費税額";
            // 
            // textBoxShohizeiKingaku
            // 
            textBoxShohizeiKingaku.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxShohizeiKingaku.Location = new System.Drawing.Point(655, 246);
            textBoxShohizeiKingaku.Name = "textBoxShohizeiKingaku";
            textBoxShohizeiKingaku.ReadOnly = true;
            textBoxShohizeiKingaku.Size = new System.Drawing.Size(160, 27);
            textBoxShohizeiKingaku.TabIndex = 42;
            textBoxShohizeiKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label19
            // 
            label19.AutoSize = true;
            label19.Location = new System.Drawing.Point(560, 279);
            label19.Name = "label19";
            label19.TabIndex = 43;
            label19.Text = "税込金額";
            // 
            // textBoxZeikomiKingaku
            // 
            textBoxZeikomiKingaku.ImeMode = System.Windows.Forms.ImeMode.NoControl;
            textBoxZeikomiKingaku.Location = new System.Drawing.Point(655, 276);
            textBoxZeikomiKingaku.Name = "textBoxZeikomiKingaku";
            textBoxZeikomiKingaku.ReadOnly = true;
            textBoxZeikomiKingaku.Size = new System.Drawing.Size(160, 27);
            textBoxZeikomiKingaku.TabIndex = 44;
            textBoxZeikomiKingaku.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // HeaderNyuryokuJuchu
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(textBoxZeikomiKingaku);
            Controls.Add(label19);
            Controls.Add(textBoxShohizeiKingaku);
            Controls.Add(label18);
            Controls.Add(textBoxZeinukiKingaku);
            Controls.Add(label17);
            Controls.Add(textBoxYoshinZandaka);
            Controls.Add(label16);
            Controls.Add(textBoxYoshinGendogaku);
            Controls.Add(label15);
            Controls.Add(textBoxShanaiBiko);
            Controls.Add(label14);
            Controls.Add(textBoxBiko);
            Controls.Add(label13);
            Controls.Add(textBoxJotai);
            Controls.Add(label12);
            Controls.Add(textBoxShoninshamei);
            Controls.Add(label11);
            Controls.Add(textBoxShoninNichiji);
            Controls.Add(label10);
            Controls.Add(textBoxBushomei);
            Controls.Add(textBoxBushoCd);
            Controls.Add(label9);
            Controls.Add(textBoxTantoshaMei);
            Controls.Add(textBoxtantoshaid);
            Controls.Add(label8);
            Controls.Add(textBoxKyakusakiChumonNo);
            Controls.Add(label7);
            Controls.Add(textBoxMitsumoriNo);
            Controls.Add(label6);
            Controls.Add(textBoxProjectMei);
            Controls.Add(textBoxProjectCd);
            Controls.Add(label5);
            Controls.Add(textBoxTankaRankmei);
            Controls.Add(textBoxTankaRankCd);
            Controls.Add(label4);
            Controls.Add(textBoxTorihikisakimei);
            Controls.Add(textBoxTorihikisakiCd);
            Controls.Add(label3);
            Controls.Add(textBoxTokuisakiAtena);
            Controls.Add(textBoxTokuisakiCd);
            Controls.Add(label2);
            Controls.Add(dateTimePickerJuchubi);
            Controls.Add(textBoxJuchuNo);
            Controls.Add(label1);
            Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 128);
            Name = "HeaderNyuryokuJuchu";
            Size = new System.Drawing.Size(1232, 376);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion
        private System.Windows.Forms.Label label1;
        public System.Windows.Forms.TextBox textBoxJuchuNo;
        public System.Windows.Forms.DateTimePicker dateTimePickerJuchubi;
        private System.Windows.Forms.Label label2;
        public System.Windows.Forms.TextBox textBoxTokuisakiCd;
        public System.Windows.Forms.TextBox textBoxTokuisakiAtena;
        private System.Windows.Forms.Label label3;
        public System.Windows.Forms.TextBox textBoxTorihikisakiCd;
        public System.Windows.Forms.TextBox textBoxTorihikisakimei;
        private System.Windows.Forms.Label label4;
        public System.Windows.Forms.TextBox textBoxTankaRankCd;
        public System.Windows.Forms.TextBox textBoxTankaRankmei;
        private System.Windows.Forms.Label label5;
        public System.Windows.Forms.TextBox textBoxProjectCd;
        public System.Windows.Forms.TextBox textBoxProjectMei;
        private System.Windows.Forms.Label label6;
        public System.Windows.Forms.TextBox textBoxMitsumoriNo;
        private System.Windows.Forms.Label label7;
        public System.Windows.Forms.TextBox textBoxKyakusakiChumonNo;
        private System.Windows.Forms.Label label8;
        public System.Windows.Forms.TextBox textBoxtantoshaid;
        public System.Windows.Forms.TextBox textBoxTantoshaMei;
        private System.Windows.Forms.Label label9;
        public System.Windows.Forms.TextBox textBoxBushoCd;
        public System.Windows.Forms.TextBox textBoxBushomei;
        private System.Windows.Forms.Label label10;
        public System.Windows.Forms.TextBox textBoxShoninNichiji;
        private System.Windows.Forms.Label label11;
        public System.Windows.Forms.TextBox textBoxShoninshamei;
        private System.Windows.Forms.Label label12;
        public System.Windows.Forms.TextBox textBoxJotai;
        private System.Windows.Forms.Label label13;
        public System.Windows.Forms.TextBox textBoxBiko;
        private System.Windows.Forms.Label label14;
        public System.Windows.Forms.TextBox textBoxShanaiBiko;
        private System.Windows.Forms.Label label15;
        public System.Windows.Forms.TextBox textBoxYoshinGendogaku;
        private System.Windows.Forms.Label label16;
        public System.Windows.Forms.TextBox textBoxYoshinZandaka;
        private System.Windows.Forms.Label label17;
        public System.Windows.Forms.TextBox textBoxZeinukiKingaku;
        private System.Windows.Forms.Label label18;
        public System.Windows.Forms.TextBox textBoxShohizeiKingaku;
        private System.Windows.Forms.Label label19;
        public System.Windows.Forms.TextBox textBoxZeikomiKingaku;
    }
}
