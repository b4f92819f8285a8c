/*
 * Runs a dialog for adding an item, lot and location combination to an inventory count. On
 * register, it trims the inputs and looks up the item master by code and lot. It rejects unknown
 * items and combinations already in TanaoroshiSrc. It then fills the name, unit and valuation
 * fields and, after confirmation, passes itself to TorokuCallBack before closing with OK. The item
 * code box opens the main window's shared search panel on double-click or F3, and the chosen code
 * is written back into the box. CallemexMainDlg and TanaoroshiSrc must be set before these actions
 * run.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
	public class FormTanaoroshiHinmokuTsuika : Form
	{
		/// <summary>
		/// Identifies an existing count row; the duplicate check compares all three fields.
		/// </summary>
		public class TanaoroshiKey
		{
			public string HinmokuCd { get; set; }
			public string LotNo { get; set; }
			public string LocationCd { get; set; }
		}

		private IContainer components = null;
		private Button buttonToroku;
		private Label label1;
		private Label label2;
		private TextBox textBoxHinmokuCd;
		private Label label3;
		private TextBox textBoxLotNo;
		private TextBox textBoxLocation;
		private Label label4;

		public FormCallemexMain CallemexMainDlg { get; set; }
		public IEnumerable<TanaoroshiKey> TanaoroshiSrc { get; set; }
		/// <summary>
		/// Receives this form after the user confirms, so the receiver reads the Input properties
		/// filled just before the call.
		/// </summary>
		public Action<FormTanaoroshiHinmokuTsuika> TorokuCallBack { get; set; }

		public string InputHinmokuCd { get; set; }
		public string InputLotNo { get; set; }
		public string InputLocation { get; set; }
		public string InputHinmokumei { get; set; }
		public string InputTaniCd { get; set; }
		public string InputTanimei { get; set; }
		public string InputZaikoTankaKeisanKb { get; set; }

		public FormTanaoroshiHinmokuTsuika()
		{
			InitializeComponent();
		}

		#region クエリ用パラメータ取得

		/// <summary>
		/// Builds the item master query parameters: the item code as entered, "%" for name, spec
		/// and model, fixed values for the other keys, and the trimmed lot; InputLotNo must already
		/// be set.
		/// </summary>
		Dictionary<string, object> GetParam()
		{
			var whereParam = new Dictionary<string, object>
			{
				{ "torihikisakicd", " " },
				{ "tankarankcd", " " },
				{ "haishifg", 0 },
				{ "hinmokucd", InputHinmokuCd },
				{ "hinmokumei", "%" },
				{ "kikaku", "%" },
				{ "kataban", "%" },
				{ "lotno", InputLotNo.Trim() }
			};

			return whereParam;
		}

		#endregion

		#region 登録ボタンクリック時

		private void buttonToroku_Click(object sender, EventArgs e)
		{
			InputHinmokuCd = textBoxHinmokuCd.Text.Trim();
			// Blank lot or location becomes a single space; the duplicate check trims both sides,
			// so a blank entry matches an existing row whose value is blank or spaces.
			InputLotNo = string.IsNullOrWhiteSpace(textBoxLotNo.Text) ? " " : textBoxLotNo.Text.Trim();
			InputLocation = string.IsNullOrWhiteSpace(textBoxLocation.Text) ? " " : textBoxLocation.Text.Trim();

			try
			{
				var db = DbAccess.GetInstance();
				var whereParam = GetParam();
				var dtHinmoku = db.ExecuteQuery("HinmokuMaster.GetHinmoku", whereParam);
				// When several rows come back, only the first is read below.
				if (dtHinmoku.Rows.Count <= 0)
				{
					MessageBox.Show("指定されている品目コードまたはロットNoが不正です。",
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				// 重複チェック
				var targetItems = TanaoroshiSrc.Where(x =>
					x.HinmokuCd == InputHinmokuCd &&
					x.LotNo.Trim() == InputLotNo.Trim() &&
					x.LocationCd.Trim() == InputLocation.Trim()
				);
				// The item code is compared untrimmed, while lot and location are compared
				// trimmed.
				if (targetItems.Any())
				{
					MessageBox.Show("既に登録されている組み合わせです。",
						this.Text, MessageBoxButtons.OK, MessageBoxIcon.Warning);
					return;
				}

				InputHinmokumei = dtHinmoku.Rows[0]["hinmokumei"].ToString();
				InputTaniCd = dtHinmoku.Rows[0]["tanicd"].ToString();
				InputTanimei = GetTanimei(InputTaniCd);
				var dtZaikotankakeisan = CommonDbFunc.GetKbnTypeCd("ZAIKOTANKAKEISANKB",
					dtHinmoku.Rows[0]["zaikotankakeisankb"].ToString());
				// An unknown valuation class gives an empty display name instead of an error.
				InputZaikoTankaKeisanKb = dtZaikotankakeisan.Rows.Count <= 0 ?
					string.Empty : dtZaikotankakeisan.Rows[0]["hyojimei"].ToString();

				// Cancelling here leaves the Input properties filled but invokes no callback and
				// keeps the dialog open.
				if (MessageBox.Show("登録します。よろしいですか？\r\n登録後は削除はできません。",
					this.Text, MessageBoxButtons.OKCancel, MessageBoxIcon.Question) != DialogResult.OK)
				{
					return;
				}

				TorokuCallBack?.Invoke(this);
				this.DialogResult = DialogResult.OK;
				this.Close();
			}
			catch (Exception ex)
			{
				// Any failure shows the message and stack trace and leaves the dialog open for
				// another try.
				MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace,
					this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		#endregion

		#region 検索画面

		/// <summary>
		/// The checks run in order: a never-shown panel is docked as right auto-hide in the main
		/// window, so it also passes the auto-hide check and becomes the active auto-hide content.
		/// </summary>
		public void ReShowDlg(FormKensaku kensakuDlg)
		{
			if (kensakuDlg.DockState == DockState.Unknown)
			{
				kensakuDlg.Show(CallemexMainDlg.dockPanel2, DockState.DockRightAutoHide);
			}
			if (kensakuDlg.DockState == DockState.Hidden)
			{
				kensakuDlg.Show();
			}
			if (kensakuDlg.DockState == DockState.DockLeftAutoHide || kensakuDlg.DockState == DockState.DockRightAutoHide ||
				kensakuDlg.DockState == DockState.DockTopAutoHide || kensakuDlg.DockState == DockState.DockBottomAutoHide)
			{
				if (kensakuDlg.IsActivated == false)
				{
					kensakuDlg.DockPanel.ActiveAutoHideContent = kensakuDlg;
					kensakuDlg.Activate();
				}
			}
		}

		// 検索ダイアログ戻り処理
		private void HinmokuSelectCallback(DataSet srcDs, TextBox sender)
		{
			// Only the first row of the first table is used.
			if (srcDs == null || srcDs.Tables[0].Rows.Count <= 0)
			{
				return;
			}
			var dr = srcDs.Tables[0].Rows[0];
			sender.Text = (string)dr["hinmokucd"];
		}

		#endregion

		#region イベントアクション

		private void textBoxHinmokuCd_DoubleClick(object sender, EventArgs e)
		{
			// The search panel is shared, so its callback is replaced on each open to target this
			// box.
			CallemexMainDlg.DlgHinmokuKensaku.KetteiFunc = (x) => HinmokuSelectCallback(x, (TextBox)sender);
			ReShowDlg(CallemexMainDlg.DlgHinmokuKensaku);
		}

		private void textBoxHinmokuCd_KeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyData == Keys.F3)
			{
				CallemexMainDlg.DlgHinmokuKensaku.KetteiFunc = (x) => HinmokuSelectCallback(x, (TextBox)sender);
				ReShowDlg(CallemexMainDlg.DlgHinmokuKensaku);
				e.Handled = true;
			}
		}

		/// <summary>
		/// Loads the whole unit master on each call and matches the code as a string, returning
		/// empty when none matches.
		/// </summary>
		private string GetTanimei(string taniCd)
		{
			var db = DbAccess.GetInstance();
			var dtTani = db.ExecuteQuery("TaniMaster.GetTani", new Dictionary<string, object>()).AsEnumerable();
			var hitRow = dtTani.Where(x => x["tanicd"].ToString() == taniCd).FirstOrDefault();
			if (hitRow == null)
			{
				return string.Empty;
			}
			return hitRow["tanimei"].ToString();
		}

		#endregion

		#region Dispose

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		#endregion

		#region Windows フォーム デザイナーで生成されたコード

		/// <summary>
		/// Lays out a fixed-size, topmost dialog centred on its parent, with the register button
		/// anchored bottom-right.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(FormTanaoroshiHinmokuTsuika));
			this.buttonToroku = new Button();
			this.label1 = new Label();
			this.label2 = new Label();
			this.textBoxHinmokuCd = new TextBox();
			this.label3 = new Label();
			this.textBoxLotNo = new TextBox();
			this.textBoxLocation = new TextBox();
			this.label4 = new Label();
			SuspendLayout();
			// 
			// buttonToroku
			// 
			this.buttonToroku.Anchor = ((AnchorStyles)((AnchorStyles.Bottom | AnchorStyles.Right)));
			this.buttonToroku.Location = new System.Drawing.Point(229, 150);
			this.buttonToroku.Name = "buttonToroku";
			this.buttonToroku.Size = new System.Drawing.Size(155, 53);
			this.buttonToroku.TabIndex = 2;
			this.buttonToroku.Text = "登録";
			this.buttonToroku.UseVisualStyleBackColor = true;
			this.buttonToroku.Click += new System.EventHandler(buttonToroku_Click);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(36, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(360, 19);
			this.label1.TabIndex = 0;
			this.label1.Text = "棚卸対象の品目・ロットNo・ロケーションを指定してください。";
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(36, 50);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(39, 19);
			this.label2.TabIndex = 3;
			this.label2.Text = "品目";
			// 
			// textBoxHinmokuCd
			// 
			this.textBoxHinmokuCd.ImeMode = ImeMode.Disable;
			this.textBoxHinmokuCd.Location = new System.Drawing.Point(115, 47);
			this.textBoxHinmokuCd.Name = "textBoxHinmokuCd";
			this.textBoxHinmokuCd.Size = new System.Drawing.Size(144, 27);
			this.textBoxHinmokuCd.TabIndex = 4;
			this.textBoxHinmokuCd.DoubleClick += new System.EventHandler(textBoxHinmokuCd_DoubleClick);
			this.textBoxHinmokuCd.KeyDown += new KeyEventHandler(textBoxHinmokuCd_KeyDown);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(36, 79);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(60, 19);
			this.label3.TabIndex = 5;
			this.label3.Text = "ロットNo";
			// 
			// textBoxLotNo
			// 
			this.textBoxLotNo.ImeMode = ImeMode.Disable;
			this.textBoxLotNo.Location = new System.Drawing.Point(115, 76);
			this.textBoxLotNo.Name = "textBoxLotNo";
			this.textBoxLotNo.Size = new System.Drawing.Size(144, 27);
			this.textBoxLotNo.TabIndex = 6;
			// 
			// textBoxLocation
			// 
			this.textBoxLocation.ImeMode = ImeMode.Disable;
			this.textBoxLocation.Location = new System.Drawing.Point(115, 105);
			this.textBoxLocation.Name = "textBoxLocation";
			this.textBoxLocation.Size = new System.Drawing.Size(144, 27);
			this.textBoxLocation.TabIndex = 8;
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(36, 108);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(75, 19);
			this.label4.TabIndex = 7;
			this.label4.Text = "ロケーション";
			// 
			// FormTanaoroshiHinmokuTsuika
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(96F, 96F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Dpi;
			this.ClientSize = new System.Drawing.Size(412, 229);
			this.Controls.Add(this.textBoxLocation);
			this.Controls.Add(this.label4);
			this.Controls.Add(this.textBoxLotNo);
			this.Controls.Add(this.label3);
			this.Controls.Add(this.textBoxHinmokuCd);
			this.Controls.Add(this.label2);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.buttonToroku);
			this.Font = new System.Drawing.Font("Meiryo UI", 11.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
			this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
			this.MaximizeBox = false;
			this.MinimizeBox = false;
			this.Name = "FormTanaoroshiHinmokuTsuika";
			this.StartPosition = FormStartPosition.CenterParent;
			this.Text = "棚卸品目追加";
			this.TopMost = true;
			ResumeLayout(false);
			PerformLayout();
		}

		#endregion

	}
}
