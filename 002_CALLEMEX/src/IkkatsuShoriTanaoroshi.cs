/*
 * Runs stocktaking for a date and warehouse. GetTaisho either opens the number typed in the header
 * or, when the box does not parse, creates a new stocktake from book stock in one transaction. It
 * then loads the header into _denpyo and the detail lines into the grid. Only the actual-count
 * column is editable, and the add button appends rows to the in-memory table. Shori saves every
 * row, posts a stock movement for each difference and confirms the stocktake, but only while
 * _denpyo has status "1".
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    /// <summary>
    /// 棚卸
    /// 棚卸Noが空なら棚卸日・倉庫の帳簿在庫(DB関数 tanaoroshihyo)から棚卸伝票(棚卸中)を作って表示し、
    /// 棚卸Noがあれば(F3・ダブルクリックで棚卸検索)その棚卸を表示する。明細に実在庫数を入れ(品目追加で行を足せる)、
    /// 棚卸確定で実在庫数を登録し、帳簿数との差を受払伝票で入庫・出庫して棚卸を確定にする。
    /// </summary>
    public class IkkatsuShoriTanaoroshi : IkkatsuShoriModel
    {
        private HeaderIkkatsuTanaoroshi _header = new HeaderIkkatsuTanaoroshi();

        /// <summary>表示中の棚卸伝票</summary>
        private DataRow _denpyo;

        #region -- バッチ処理共通
        public override string GetKinoCd() { return "F000000002"; }
        public override string Title { get { return "棚卸"; } }
        protected override UserControl Header => _header;
        protected override string ShoriMei => "棚卸確定";
        protected override bool UseSentaku => false;
        /// <summary>
        /// Only the actual-count column can be edited in the grid.
        /// </summary>
        protected override string[] EditColumns => new[] { "ColJitsuzaikoSuryo" };
        #endregion

        public override void InitHeader()
        {
            _header.dateTimePickerTanaoroshibi.Value = DateTime.Today;
            // Each handler is removed before it is added, so calling InitHeader again does not
            // attach it twice; removing a handler that was never added does nothing.
            _header.textBoxTanaoroshiNo.KeyDown -= TextBoxTanaoroshiNo_KeyDown;
            _header.textBoxTanaoroshiNo.KeyDown += TextBoxTanaoroshiNo_KeyDown;
            _header.textBoxTanaoroshiNo.DoubleClick -= TextBoxTanaoroshiNo_DoubleClick;
            _header.textBoxTanaoroshiNo.DoubleClick += TextBoxTanaoroshiNo_DoubleClick;
            _header.buttonHinmokuTsuika.Click -= ButtonHinmokuTsuika_Click;
            _header.buttonHinmokuTsuika.Click += ButtonHinmokuTsuika_Click;
            base.InitHeader();
            GetParentDlg().ToolStripMenuItemHyoji.Text = "棚卸表を表示";
        }

        protected override string[][] GetColumns()
        {
            return new[]
            {
                new[] { "ColGyoNo", "行", "gyono" },
                new[] { "ColHinmokuCd", "品目CD", "hinmokucd" },
                new[] { "ColHinmokumei", "品目名", "hinmokumei" },
                new[] { "ColLocation", "ロケーション", "locationcd" },
                new[] { "ColLotNo", "ロットNo", "lotno" },
                new[] { "ColTani", "単位", "tanimei" },
                new[] { "ColZaikoTankaKeisanKb", "在庫単価計算区分", "zaikotankakeisankbmei" },
                new[] { "ColChoboSuryo", "帳簿数", "chobosuryo", "#,0.##" },
                new[] { "ColJitsuzaikoSuryo", "実在庫数", "jitsuzaikosuryo", "#,0.##" },
            };
        }

        /// <summary>棚卸を表示する(棚卸Noが空なら帳簿在庫から新しく作る)</summary>
        protected override DataTable GetTaisho()
        {
            var db = DbAccess.GetInstance();
            decimal tanaoroshiNo;
            // An empty or non-numeric box means "create new"; a valid number skips creation and is
            // simply loaded.
            if (!decimal.TryParse(_header.textBoxTanaoroshiNo.Text.Trim(), out tanaoroshiNo))
            {
                if (string.IsNullOrWhiteSpace(_header.textBoxSokoCd.Text))
                {
                    throw new ApplicationException("倉庫CDを入力してください。");
                }
                var param = Param("tanaoroshibi", _header.dateTimePickerTanaoroshibi.Value.Date, "sokocd", _header.textBoxSokoCd.Text.Trim());
                // The number is fetched first and placed in param, so the detail and header
                // inserts share it. If no book-stock lines are inserted, the header insert is
                // skipped and 0 is returned.
                tanaoroshiNo = db.TransactionExecute((execQuery, execNonQuery) =>
                {
                    param["tanaoroshino"] = Convert.ToDecimal(execQuery("IkkatsuTanaoroshi.GetTanaoroshiNo", param).Rows[0][0]);
                    if (execNonQuery("IkkatsuTanaoroshi.InsertMeisaiChobo", param) <= 0)
                    {
                        return 0;
                    }
                    execNonQuery("IkkatsuTanaoroshi.InsertDenpyo", param);
                    return Convert.ToInt32(param["tanaoroshino"]);
                });
                // An empty result clears _denpyo and shows an empty grid instead of throwing.
                if (tanaoroshiNo == 0)
                {
                    _denpyo = null;
                    return new DataTable();
                }
            }
            DataTable dtDenpyo = db.ExecuteQuery("IkkatsuTanaoroshi.GetDenpyo", Param("tanaoroshino", tanaoroshiNo));
            if (dtDenpyo.Rows.Count <= 0)
            {
                throw new ApplicationException("棚卸Noの棚卸がありません。");
            }
            _denpyo = dtDenpyo.Rows[0];
            // The header controls are overwritten from the loaded slip, so a typed date or
            // warehouse is replaced by the stored one.
            _header.textBoxTanaoroshiNo.Text = tanaoroshiNo.ToString();
            _header.dateTimePickerTanaoroshibi.Value = (DateTime)_denpyo["tanaoroshibi"];
            _header.textBoxSokoCd.Text = _denpyo["sokocd"].ToString();
            _header.textBoxJotai.Text = _denpyo["tanaoroshijotaimei"].ToString();
            return db.ExecuteQuery("IkkatsuTanaoroshi.GetMeisai", Param("tanaoroshino", tanaoroshiNo));
        }

        /// <summary>実在庫数を登録し、帳簿数との差を受払で動かして棚卸を確定する</summary>
        protected override int Shori(DataRow[] rows, DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery)
        {
            if (_denpyo == null || _denpyo["tanaoroshijotai"].ToString() != "1")
            {
                throw new ApplicationException("棚卸中の棚卸を表示してから確定してください。");
            }
            decimal tanaoroshiNo = Convert.ToDecimal(_denpyo["tanaoroshino"]);
            string biko = string.Format("棚卸No.{0}", tanaoroshiNo);
            // Each movement insert receives the number the previous insert returned, starting from
            // 0.
            decimal ukeharaiNo = 0;
            int kensu = 0;
            foreach (DataRow dr in rows)
            {
                var param = Param("tanaoroshino", tanaoroshiNo, "gyono", dr["gyono"], "hinmokucd", dr["hinmokucd"], "locationcd", dr["locationcd"],
                    "lotno", dr["lotno"], "tanicd", dr["tanicd"], "chobosuryo", dr["chobosuryo"], "jitsuzaikosuryo", dr["jitsuzaikosuryo"]);
                // Update first and insert when no row changed, so lines added with the add button
                // are saved too. Every line is saved even when its actual count is empty.
                if (execNonQuery("IkkatsuTanaoroshi.UpdateMeisai", param) <= 0)
                {
                    execNonQuery("IkkatsuTanaoroshi.InsertMeisai", param);
                }
                // A line with no actual count is saved but moves no stock.
                if (CommonFuncs.IsNull(dr["jitsuzaikosuryo"]))
                {
                    continue;
                }
                // Book 10 and actual 7 give −3, which issues 3 from the warehouse. Book 5 and
                // actual 8 give +3, which receives 3 into it.
                decimal sa = Convert.ToDecimal(dr["jitsuzaikosuryo"]) - Convert.ToDecimal(dr["chobosuryo"]);
                if (sa == 0)
                {
                    continue;
                }
                string soko = _denpyo["sokocd"].ToString();
                // The cost comes from hyojungenkatanka, which the grid does not show. The
                // warehouse goes to the issue side or the receipt side by the sign of the
                // difference.
                ukeharaiNo = Convert.ToDecimal(execQuery("IkkatsuUkeharai.InsertUkeharai", Param("ukeharaino", ukeharaiNo, "ukeharaibi", _denpyo["tanaoroshibi"],
                    "uriageno", 0m, "shiireno", 0m, "hinmokucd", dr["hinmokucd"], "lotno", dr["lotno"], "suryo", Math.Abs(sa), "tanicd", dr["tanicd"],
                    "shukkosokocd", sa < 0 ? soko : "", "nyukosokocd", sa > 0 ? soko : "", "zaikotanka", dr["hyojungenkatanka"], "biko", biko)).Rows[0][0]);
                execNonQuery("IkkatsuTanaoroshi.UpdateUkeharaiLocation", Param("ukeharaino", ukeharaiNo, "locationcd", dr["locationcd"]));
                kensu++;
            }
            // Runs only when at least one movement was posted.
            if (ukeharaiNo != 0)
            {
                execNonQuery("IkkatsuTanaoroshi.UpdateUkeharaiDenpyo", Param("ukeharaino", ukeharaiNo, "biko", biko));
            }
            // Confirms even when no line differed; the result counts movement lines, not saved
            // lines.
            execNonQuery("IkkatsuTanaoroshi.Kakutei", Param("tanaoroshino", tanaoroshiNo));
            return kensu;
        }

        #region -- 画面固有
        /// <summary>品目追加: 棚卸に無い品目・ロット・ロケーションの行を足す(確定で登録)</summary>
        private void ButtonHinmokuTsuika_Click(object sender, EventArgs e)
        {
            // Rows are added to the grid's bound table, so nothing is written until the stocktake
            // is confirmed.
            DataTable dt = _grid.DataSource as DataTable;
            if (_denpyo == null || dt == null || _denpyo["tanaoroshijotai"].ToString() != "1")
            {
                MessageBox.Show("棚卸中の棚卸を表示してから品目を追加してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                return;
            }
            // The dialog receives the item, lot and location of every current row.
            var dlg = new FormTanaoroshiHinmokuTsuika
            {
                CallemexMainDlg = CallemexMainDlg,
                TanaoroshiSrc = dt.AsEnumerable().Select(x => new FormTanaoroshiHinmokuTsuika.TanaoroshiKey
                {
                    HinmokuCd = x["hinmokucd"].ToString(), LotNo = x["lotno"].ToString(), LocationCd = x["locationcd"].ToString()
                }).ToList(),
                TorokuCallBack = f =>
                {
                    DataRow dr = dt.NewRow();
                    dr["tanaoroshino"] = _denpyo["tanaoroshino"];
                    dr["gyono"] = dt.AsEnumerable().Select(x => Convert.ToDecimal(x["gyono"])).DefaultIfEmpty(0).Max() + 1;
                    dr["hinmokucd"] = f.InputHinmokuCd;
                    dr["hinmokumei"] = f.InputHinmokumei;
                    dr["locationcd"] = f.InputLocation;
                    dr["lotno"] = f.InputLotNo;
                    dr["tanicd"] = f.InputTaniCd;
                    dr["tanimei"] = f.InputTanimei;
                    dr["zaikotankakeisankbmei"] = f.InputZaikoTankaKeisanKb;
                    // Book count 0 means the whole actual count is posted as a receipt on
                    // confirmation.
                    dr["chobosuryo"] = 0m;
                    // The standard cost is queried for each added item so Shori can value the
                    // movement.
                    dr["hyojungenkatanka"] = DbAccess.GetInstance().ExecuteQuery("IkkatsuTanaoroshi.GetHyojunGenkaTanka", Param("hinmokucd", f.InputHinmokuCd)).Rows[0][0];
                    dt.Rows.Add(dr);
                }
            };
            dlg.ShowDialog(GetParentDlg());
        }

        private void TextBoxTanaoroshiNo_KeyDown(object sender, KeyEventArgs e)
        {
            // KeyData includes modifiers, so only F3 pressed alone opens the search.
            if (e.KeyData == Keys.F3)
            {
                ShowTanaoroshiKensaku();
                e.Handled = true;
            }
        }

        private void TextBoxTanaoroshiNo_DoubleClick(object sender, EventArgs e)
        {
            ShowTanaoroshiKensaku();
        }

        /// <summary>棚卸検索で選んだ棚卸を表示する</summary>
        private void ShowTanaoroshiKensaku()
        {
            FormKensaku kensakuDlg = CallemexMainDlg.DlgTanaoroshiKensaku;
            // The callback is replaced on every call, so only this screen's latest one runs. An
            // empty selection is ignored; otherwise the first row's number is shown again through
            // Hyoji_Click.
            kensakuDlg.KetteiFunc = ds =>
            {
                if (ds == null || ds.Tables[0].Rows.Count <= 0)
                {
                    return;
                }
                _header.textBoxTanaoroshiNo.Text = ds.Tables[0].Rows[0]["tanaoroshino"].ToString();
                Hyoji_Click(this, EventArgs.Empty);
            };
            // The checks run in sequence, so a panel that is first docked as auto-hide is then
            // also activated by the last check.
            if (kensakuDlg.DockState == DockState.Unknown)
            {
                kensakuDlg.Show(CallemexMainDlg.dockPanel2, DockState.DockRightAutoHide);
            }
            if (kensakuDlg.DockState == DockState.Hidden)
            {
                kensakuDlg.Show();
            }
            if (kensakuDlg.DockState == DockState.DockRightAutoHide && !kensakuDlg.IsActivated)
            {
                kensakuDlg.DockPanel.ActiveAutoHideContent = kensakuDlg;
                kensakuDlg.Activate();
            }
        }
        #endregion
    }
}
