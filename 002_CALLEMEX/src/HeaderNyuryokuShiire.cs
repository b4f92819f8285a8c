/*
 * Builds a fixed-layout WinForms header panel for entering a purchase record. The constructor
 * calls InitializeComponent, which creates each label and input, sets its position, length limit,
 * IME mode and tab order, and then adds it to the control. The inputs are public fields, so the
 * hosting screen reads and fills them directly, because this control has no event handlers or
 * logic of its own. Several name, number and approval boxes are read-only, so only code can set
 * their values.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class HeaderNyuryokuShiire : UserControl
    {
        #region//コンポーネント

        /// <summary>
        /// InitializeComponent never assigns this container, so the null check in Dispose skips it
        /// while it stays null.
        /// </summary>
        private System.ComponentModel.IContainer components;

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

        /// <summary>
        /// This and the other input fields are public so the host can get and set their values;
        /// renaming one changes the control's public surface.
        /// </summary>
        public System.Windows.Forms.TextBox textBoxShiireNo;

        public System.Windows.Forms.TextBox textBoxShiiresakiCd;

        public System.Windows.Forms.TextBox textBoxShiiresakimei;

        public System.Windows.Forms.TextBox textBoxProjectCd;

        public System.Windows.Forms.TextBox textBoxProjectMei;

        public System.Windows.Forms.TextBox textBoxBiko;

        public System.Windows.Forms.TextBox textBoxShanaiBiko;

        public System.Windows.Forms.DateTimePicker dateTimePickerShiirebi;

        public System.Windows.Forms.TextBox textBoxTantoshaMei;

        public System.Windows.Forms.TextBox textBoxtantoshaid;

        public System.Windows.Forms.TextBox textBoxBushomei;

        public System.Windows.Forms.TextBox textBoxBushoCd;

        public System.Windows.Forms.TextBox textBoxShoninshamei;

        public System.Windows.Forms.TextBox textBoxShoninNichiji;

        /// <summary>
        /// This box is read-only and starts with preset status text from InitializeComponent.
        /// </summary>
        public System.Windows.Forms.TextBox textBoxJotai;

        public System.Windows.Forms.DateTimePicker dateTimePickerShiharaiYoteibi;

        private System.Windows.Forms.Label label21;

        public System.Windows.Forms.TextBox textBoxTorihikisakimei;

        public System.Windows.Forms.TextBox textBoxTorihikisakiCd;

        private System.Windows.Forms.Label label1;

        private System.Windows.Forms.Label label7;

        /// <summary>
        /// DropDownList limits the choice to existing items, and none are added here, so the list
        /// is empty until code fills it.
        /// </summary>
        public System.Windows.Forms.ComboBox comboBoxKessaiKb;

        public System.Windows.Forms.DateTimePicker dateTimePickerShiharaiShimeYoteibi;

        private System.Windows.Forms.Label label8;

        public System.Windows.Forms.TextBox textBoxShiharaiShimebi;

        private System.Windows.Forms.Label label9;

        public System.Windows.Forms.TextBox textBoxShiharaiNo;

        private System.Windows.Forms.Label label10;

        #endregion

        #region//初期化関連

        public HeaderNyuryokuShiire()
        {
            // Every control field stays null until this call returns.
            InitializeComponent();
        }

        /// <summary> 
        /// 使用中のリソースをすべてクリーンアップします。
        /// </summary>
        /// <param name="disposing">マネージ リソースが破棄される場合 true、破棄されない場合は false です。</param>
        protected override void Dispose(bool disposing)
        {
            // A false disposing flag means the call comes from finalization, where managed objects
            // are not touched.
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            // The base class also disposes the child controls added to Controls.
            base.Dispose(disposing);
        }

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
            textBoxShiireNo = new System.Windows.Forms.TextBox();
            textBoxShiiresakiCd = new System.Windows.Forms.TextBox();
            textBoxShiiresakimei = new System.Windows.Forms.TextBox();
            textBoxProjectCd = new System.Windows.Forms.TextBox();
            textBoxProjectMei = new System.Windows.Forms.TextBox();
            textBoxBiko = new System.Windows.Forms.TextBox();
            textBoxShanaiBiko = new System.Windows.Forms.TextBox();
            dateTimePickerShiirebi = new System.Windows.Forms.DateTimePicker();
            textBoxTantoshaMei = new System.Windows.Forms.TextBox();
            textBoxtantoshaid = new System.Windows.Forms.TextBox();
            textBoxBushomei = new System.Windows.Forms.TextBox();
            textBoxBushoCd = new System.Windows.Forms.TextBox();
            textBoxShoninshamei = new System.Windows.Forms.TextBox();
            textBoxShoninNichiji = new System.Windows.Forms.TextBox();
            textBoxJotai = new System.Windows.Forms.TextBox();
            dateTimePickerShiharaiYoteibi = new System.Windows.Forms.DateTimePicker();
            label21 = new System.Windows.Forms.Label();
            textBoxTorihikisakimei = new System.Windows.Forms.TextBox();
            textBoxTorihikisakiCd = new System.Windows.Forms.TextBox();
            label1 = new System.Windows.Forms.Label();
            label7 = new System.Windows.Forms.Label();
            comboBoxKessaiKb = new System.Windows.Forms.ComboBox();
            dateTimePickerShiharaiShimeYoteibi = new System.Windows.Forms.DateTimePicker();
            label8 = new System.Windows.Forms.Label();
            textBoxShiharaiShimebi = new System.Windows.Forms.TextBox();
            label9 = new System.Windows.Forms.Label();
            textBoxShiharaiNo = new System.Windows.Forms.TextBox();
            label10 = new System.Windows.Forms.Label();
            SuspendLayout();
            // 
            // label2
            // 
            label2.AutoSize = true;
            label2.Location = new System.Drawing.Point(15, 9);
            label2.Name = "label2";
            label2.Size = new System.Drawing.Size(59, 19);
            label2.TabIndex = 0;
            label2.Text = "仕入No";
            // 
            // label3
            // 
            label3.AutoSize = true;
            label3.BackColor = System.Drawing.SystemColors.ControlLightLight;
            label3.Location = new System.Drawing.Point(15, 37);
            label3.Name = "label3";
            label3.Size = new System.Drawing.Size(54, 19);
            label3.TabIndex = 4;
            label3.Text = "仕入先";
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
            label13.BackColor = System.Drawing.SystemColors.ControlLightLight;
            label13.Location = new System.Drawing.Point(473, 11);
            label13.Name = "label13";
            label13.Size = new System.Drawing.Size(54, 19);
            label13.TabIndex = 17;
            label13.Text = "担当者";
            // 
            // label14
            // 
            label14.AutoSize = true;
            label14.BackColor = System.Drawing.SystemColors.ControlLightLight;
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
            label18.BackColor = System.Drawing.SystemColors.ControlLightLight;
            label18.Location = new System.Drawing.Point(220, 11);
            label18.Name = "label18";
            label18.Size = new System.Drawing.Size(54, 19);
            label18.TabIndex = 2;
            label18.Text = "仕入日";
            // 
            // textBoxShiireNo
            // 
            textBoxShiireNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxShiireNo.Location = new System.Drawing.Point(95, 6);
            textBoxShiireNo.MaxLength = 10;
            textBoxShiireNo.Name = "textBoxShiireNo";
            textBoxShiireNo.ReadOnly = true;
            textBoxShiireNo.Size = new System.Drawing.Size(100, 27);
            textBoxShiireNo.TabIndex = 1;
            textBoxShiireNo.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            textBoxShiireNo.WordWrap = false;
            // 
            // textBoxShiiresakiCd
            // 
            textBoxShiiresakiCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxShiiresakiCd.Location = new System.Drawing.Point(95, 34);
            textBoxShiiresakiCd.MaxLength = 20;
            textBoxShiiresakiCd.Name = "textBoxShiiresakiCd";
            textBoxShiiresakiCd.Size = new System.Drawing.Size(201, 27);
            textBoxShiiresakiCd.TabIndex = 5;
            textBoxShiiresakiCd.WordWrap = false;
            // 
            // textBoxShiiresakimei
            // 
            textBoxShiiresakimei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxShiiresakimei.Location = new System.Drawing.Point(95, 62);
            textBoxShiiresakimei.MaxLength = 100;
            textBoxShiiresakimei.Name = "textBoxShiiresakimei";
            textBoxShiiresakimei.ReadOnly = true;
            textBoxShiiresakimei.Size = new System.Drawing.Size(307, 27);
            textBoxShiiresakimei.TabIndex = 6;
            textBoxShiiresakimei.WordWrap = false;
            // 
            // textBoxProjectCd
            // 
            textBoxProjectCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxProjectCd.Location = new System.Drawing.Point(95, 146);
            textBoxProjectCd.MaxLength = 40;
            textBoxProjectCd.Name = "textBoxProjectCd";
            textBoxProjectCd.Size = new System.Drawing.Size(360, 27);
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
            textBoxBiko.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            textBoxBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxBiko.Location = new System.Drawing.Point(95, 202);
            textBoxBiko.MaxLength = 200;
            textBoxBiko.Name = "textBoxBiko";
            textBoxBiko.Size = new System.Drawing.Size(950, 27);
            textBoxBiko.TabIndex = 14;
            textBoxBiko.WordWrap = false;
            // 
            // textBoxShanaiBiko
            // 
            textBoxShanaiBiko.Anchor = (System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) | System.Windows.Forms.AnchorStyles.Right);
            textBoxShanaiBiko.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxShanaiBiko.Location = new System.Drawing.Point(95, 230);
            textBoxShanaiBiko.MaxLength = 200;
            textBoxShanaiBiko.Name = "textBoxShanaiBiko";
            textBoxShanaiBiko.Size = new System.Drawing.Size(950, 27);
            textBoxShanaiBiko.TabIndex = 16;
            textBoxShanaiBiko.WordWrap = false;
            // 
            // dateTimePickerShiirebi
            // 
            dateTimePickerShiirebi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerShiirebi.Location = new System.Drawing.Point(280, 5);
            dateTimePickerShiirebi.Name = "dateTimePickerShiirebi";
            dateTimePickerShiirebi.Size = new System.Drawing.Size(175, 27);
            dateTimePickerShiirebi.TabIndex = 3;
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
            // dateTimePickerShiharaiYoteibi
            // 
            dateTimePickerShiharaiYoteibi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerShiharaiYoteibi.Location = new System.Drawing.Point(871, 89);
            dateTimePickerShiharaiYoteibi.Name = "dateTimePickerShiharaiYoteibi";
            dateTimePickerShiharaiYoteibi.Size = new System.Drawing.Size(175, 27);
            dateTimePickerShiharaiYoteibi.TabIndex = 39;
            // 
            // label21
            // 
            label21.AutoSize = true;
            label21.Location = new System.Drawing.Point(771, 92);
            label21.Name = "label21";
            label21.Size = new System.Drawing.Size(84, 19);
            label21.TabIndex = 38;
            label21.Text = "支払予定日";
            // 
            // textBoxTorihikisakimei
            // 
            textBoxTorihikisakimei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            textBoxTorihikisakimei.Location = new System.Drawing.Point(95, 118);
            textBoxTorihikisakimei.MaxLength = 100;
            textBoxTorihikisakimei.Name = "textBoxTorihikisakimei";
            textBoxTorihikisakimei.ReadOnly = true;
            textBoxTorihikisakimei.Size = new System.Drawing.Size(360, 27);
            textBoxTorihikisakimei.TabIndex = 9;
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
            textBoxTorihikisakiCd.TabIndex = 8;
            textBoxTorihikisakiCd.WordWrap = false;
            // 
            // label1
            // 
            label1.AutoSize = true;
            label1.Location = new System.Drawing.Point(15, 93);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(54, 19);
            label1.TabIndex = 7;
            label1.Text = "取引先";
            // 
            // label7
            // 
            label7.AutoSize = true;
            label7.BackColor = System.Drawing.SystemColors.ControlLightLight;
            label7.Location = new System.Drawing.Point(771, 119);
            label7.Name = "label7";
            label7.Size = new System.Drawing.Size(69, 19);
            label7.TabIndex = 40;
            label7.Text = "決済区分";
            // 
            // comboBoxKessaiKb
            // 
            comboBoxKessaiKb.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            comboBoxKessaiKb.FormattingEnabled = true;
            comboBoxKessaiKb.Location = new System.Drawing.Point(871, 117);
            comboBoxKessaiKb.Name = "comboBoxKessaiKb";
            comboBoxKessaiKb.Size = new System.Drawing.Size(174, 27);
            comboBoxKessaiKb.TabIndex = 41;
            // 
            // dateTimePickerShiharaiShimeYoteibi
            // 
            dateTimePickerShiharaiShimeYoteibi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            dateTimePickerShiharaiShimeYoteibi.Location = new System.Drawing.Point(871, 61);
            dateTimePickerShiharaiShimeYoteibi.Name = "dateTimePickerShiharaiShimeYoteibi";
            dateTimePickerShiharaiShimeYoteibi.Size = new System.Drawing.Size(175, 27);
            dateTimePickerShiharaiShimeYoteibi.TabIndex = 37;
            // 
            // label8
            // 
            label8.AutoSize = true;
            label8.Location = new System.Drawing.Point(771, 64);
            label8.Name = "label8";
            label8.Size = new System.Drawing.Size(99, 19);
            label8.TabIndex = 36;
            label8.Text = "支払締予定日";
            // 
            // textBoxShiharaiShimebi
            // 
            textBoxShiharaiShimebi.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxShiharaiShimebi.Location = new System.Drawing.Point(871, 173);
            textBoxShiharaiShimebi.MaxLength = 4;
            textBoxShiharaiShimebi.Name = "textBoxShiharaiShimebi";
            textBoxShiharaiShimebi.ReadOnly = true;
            textBoxShiharaiShimebi.Size = new System.Drawing.Size(175, 27);
            textBoxShiharaiShimebi.TabIndex = 45;
            textBoxShiharaiShimebi.WordWrap = false;
            // 
            // label9
            // 
            label9.AutoSize = true;
            label9.Location = new System.Drawing.Point(771, 176);
            label9.Name = "label9";
            label9.Size = new System.Drawing.Size(69, 19);
            label9.TabIndex = 44;
            label9.Text = "支払締日";
            // 
            // textBoxShiharaiNo
            // 
            textBoxShiharaiNo.ImeMode = System.Windows.Forms.ImeMode.Disable;
            textBoxShiharaiNo.Location = new System.Drawing.Point(871, 145);
            textBoxShiharaiNo.MaxLength = 4;
            textBoxShiharaiNo.Name = "textBoxShiharaiNo";
            textBoxShiharaiNo.ReadOnly = true;
            textBoxShiharaiNo.Size = new System.Drawing.Size(175, 27);
            textBoxShiharaiNo.TabIndex = 43;
            textBoxShiharaiNo.WordWrap = false;
            // 
            // label10
            // 
            label10.AutoSize = true;
            label10.Location = new System.Drawing.Point(771, 149);
            label10.Name = "label10";
            label10.Size = new System.Drawing.Size(59, 19);
            label10.TabIndex = 42;
            label10.Text = "支払No";
            // 
            // HeaderNyuryokuShiire
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            Controls.Add(textBoxShiharaiShimebi);
            Controls.Add(label9);
            Controls.Add(textBoxShiharaiNo);
            Controls.Add(label10);
            Controls.Add(dateTimePickerShiharaiShimeYoteibi);
            Controls.Add(label8);
            Controls.Add(comboBoxKessaiKb);
            Controls.Add(label7);
            Controls.Add(textBoxTorihikisakimei);
            Controls.Add(textBoxTorihikisakiCd);
            Controls.Add(label1);
            Controls.Add(dateTimePickerShiharaiYoteibi);
            Controls.Add(label21);
            Controls.Add(textBoxJotai);
            Controls.Add(textBoxShoninshamei);
            Controls.Add(textBoxShoninNichiji);
            Controls.Add(textBoxBushomei);
            Controls.Add(textBoxBushoCd);
            Controls.Add(textBoxTantoshaMei);
            Controls.Add(textBoxtantoshaid);
            Controls.Add(dateTimePickerShiirebi);
            Controls.Add(textBoxShanaiBiko);
            Controls.Add(textBoxBiko);
            Controls.Add(textBoxProjectMei);
            Controls.Add(textBoxProjectCd);
            Controls.Add(textBoxShiiresakimei);
            Controls.Add(textBoxShiiresakiCd);
            Controls.Add(textBoxShiireNo);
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
            Name = "HeaderNyuryokuShiire";
            Size = new System.Drawing.Size(1232, 287);
            ResumeLayout(false);
            PerformLayout();
        }

        #endregion

    }
}
