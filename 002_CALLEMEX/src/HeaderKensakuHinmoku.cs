using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 品目検索ヘッダ
    /// </summary>
    public class HeaderKensakuHinmoku : UserControl
    {
        private System.ComponentModel.IContainer components;
        private Label label1;
        public TextBox textBoxHinmokuCd;
        private Label label2;
        public TextBox textBoxHinmokumei;
        private Label label3;
        public TextBox textBoxKikaku;
        private Label label4;
        public TextBox textBoxKataban;
        private Label label5;
        public RadioButton radioButtonTsujo;
        public RadioButton radioButtonUriage;

        /// <summary>
        /// 検索モード 通常:標準単価 売上:売上単価
        /// </summary>
        public enum EnumKensakuMode
        {
            Tsujo,
            Uriage
        }

        /// <summary>
        /// 選択中の検索モード
        /// </summary>
        public EnumKensakuMode SelectedKensakuMode
        {
            get
            {
                return this.radioButtonUriage.Checked ? EnumKensakuMode.Uriage : EnumKensakuMode.Tsujo;
            }
        }

        public HeaderKensakuHinmoku()
        {
            InitializeComponent();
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
            this.label1 = new System.Windows.Forms.Label();
            this.textBoxHinmokuCd = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.textBoxHinmokumei = new System.Windows.Forms.TextBox();
            this.label3 = new System.Windows.Forms.Label();
            this.textBoxKikaku = new System.Windows.Forms.TextBox();
            this.label4 = new System.Windows.Forms.Label();
            this.textBoxKataban = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.radioButtonTsujo = new System.Windows.Forms.RadioButton();
            this.radioButtonUriage = new System.Windows.Forms.RadioButton();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 15);
            this.label1.Name = "label1";
            this.label1.TabIndex = 0;
            this.label1.Text = "品目CD";
            // 
            // textBoxHinmokuCd
            // 
            this.textBoxHinmokuCd.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxHinmokuCd.Location = new System.Drawing.Point(130, 12);
            this.textBoxHinmokuCd.Name = "textBoxHinmokuCd";
            this.textBoxHinmokuCd.Size = new System.Drawing.Size(176, 27);
            this.textBoxHinmokuCd.TabIndex = 1;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(12, 43);
            this.label2.Name = "label2";
            this.label2.TabIndex = 2;
            this.label2.Text = "品目名";
            // 
            // textBoxHinmokumei
            // 
            this.textBoxHinmokumei.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxHinmokumei.Location = new System.Drawing.Point(130, 40);
            this.textBoxHinmokumei.Name = "textBoxHinmokumei";
            this.textBoxHinmokumei.Size = new System.Drawing.Size(176, 27);
            this.textBoxHinmokumei.TabIndex = 3;
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(12, 71);
            this.label3.Name = "label3";
            this.label3.TabIndex = 4;
            this.label3.Text = "規格";
            // 
            // textBoxKikaku
            // 
            this.textBoxKikaku.ImeMode = System.Windows.Forms.ImeMode.Hiragana;
            this.textBoxKikaku.Location = new System.Drawing.Point(130, 68);
            this.textBoxKikaku.Name = "textBoxKikaku";
            this.textBoxKikaku.Size = new System.Drawing.Size(176, 27);
            this.textBoxKikaku.TabIndex = 5;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(12, 99);
            this.label4.Name = "label4";
            this.label4.TabIndex = 6;
            this.label4.Text = "型番";
            // 
            // textBoxKataban
            // 
            this.textBoxKataban.ImeMode = System.Windows.Forms.ImeMode.Disable;
            this.textBoxKataban.Location = new System.Drawing.Point(130, 96);
            this.textBoxKataban.Name = "textBoxKataban";
            this.textBoxKataban.Size = new System.Drawing.Size(176, 27);
            this.textBoxKataban.TabIndex = 7;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Location = new System.Drawing.Point(12, 127);
            this.label5.Name = "label5";
            this.label5.TabIndex = 8;
            this.label5.Text = "単価";
            // 
            // radioButtonTsujo
            // 
            this.radioButtonTsujo.AutoSize = true;
            this.radioButtonTsujo.Checked = true;
            this.radioButtonTsujo.Location = new System.Drawing.Point(130, 124);
            this.radioButtonTsujo.Name = "radioButtonTsujo";
            this.radioButtonTsujo.TabIndex = 9;
            this.radioButtonTsujo.TabStop = true;
            this.radioButtonTsujo.Text = "標準単価";
            this.radioButtonTsujo.UseVisualStyleBackColor = true;
            // 
            // radioButtonUriage
            // 
            this.radioButtonUriage.AutoSize = true;
            this.radioButtonUriage.Location = new System.Drawing.Point(250, 124);
            this.radioButtonUriage.Name = "radioButtonUriage";
            this.radioButtonUriage.TabIndex = 10;
            this.radioButtonUriage.TabStop = true;
            this.radioButtonUriage.Text = "売上単価";
            this.radioButtonUriage.UseVisualStyleBackColor = true;
            // 
            // HeaderKensakuHinmoku
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
            this.Controls.Add(this.label1);
            this.Controls.Add(this.textBoxHinmokuCd);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.textBoxHinmokumei);
            this.Controls.Add(this.label3);
            this.Controls.Add(this.textBoxKikaku);
            this.Controls.Add(this.label4);
            this.Controls.Add(this.textBoxKataban);
            this.Controls.Add(this.label5);
            this.Controls.Add(this.radioButtonTsujo);
            this.Controls.Add(this.radioButtonUriage);
            this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(128)));
            this.Name = "HeaderKensakuHinmoku";
            this.Size = new System.Drawing.Size(412, 164);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
    }
}
