/*
 * Runs the 見積 search for the IKensaku host. InitHeader seeds the two date pickers from
 * CommonDbFunc.GetShokichiDate, and InitMeisai binds sixteen grid columns to the fields returned
 * by Mitsumori.GetDenpyoKensaku. SearchDisplay turns the header's number, date and text inputs
 * into parameters for that query and binds the result. Number boxes become from/to ranges and text
 * boxes become %-wrapped patterns. GetSelectedItem copies the chosen result row into a new
 * DataSet.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
	/// <summary>
	/// 見積情報検索画面を表示する
	/// </summary>
	public class KensakuModelMitsumori : IKensaku
	{
		/// <summary>
		/// 検索条件画面
		/// </summary>
		protected HeaderKensakuMitsumori _header = new HeaderKensakuMitsumori();

		#region IdenpyoKensaku メンバ

		/// <summary>
		/// ユーザコントロールの名称
		/// </summary>
		public string Text
		{
			get
			{
				return "見積検索";
			}
		}

		/// <summary>
		/// ヘッダレイアウト取得
		/// </summary>
		/// <returns></returns>
		public UserControl GetDenpyoHeaderLayout()
		{
			return _header;
		}

		/// <summary>
		/// ヘッダレイアウト初期化
		/// </summary>
		public void InitHeader()
		{
			// Each picker gets its initial value from GetShokichiDate, using its own key, with
			// Kaishibi for the from picker and Shuryobi for the to picker.
			_header.dateTimePickerMitsumoribiFr.Value = CommonDbFunc.GetShokichiDate(" ", "MitsumoriDenpyoKensaku_MitsumoribiFr",
				CommonDbFunc.EnumDateShokichiType.Kaishibi);

			_header.dateTimePickerMitsumoribiTo.Value = CommonDbFunc.GetShokichiDate(" ", "MitsumoriDenpyoKensaku_MitsumoribiTo",
				CommonDbFunc.EnumDateShokichiType.Shuryobi);
		}

		/// <summary>
		/// 検索結果明細レイアウト初期化
		/// </summary>
		/// <param name="dv"></param>
		public void InitMeisai(DataGridView dv)
		{
			KensakuModelCommon.ClearGridRowColumn(dv);

			//見積No
			dv.Columns.Add("ColMitsumoriNo", "見積No");
			dv.Columns["ColMitsumoriNo"].DataPropertyName = "mitsumorino";

			//見積日
			dv.Columns.Add("ColMitsumoribi", "見積日");
			dv.Columns["ColMitsumoribi"].DataPropertyName = "mitsumoribi";

			//得意先CD
			dv.Columns.Add("ColTokuisakiCd", "得意先CD");
			dv.Columns["ColTokuisakiCd"].DataPropertyName = "tokuisakicd";

			//得意先名
			dv.Columns.Add("ColTokuisakimei", "得意先名");
			dv.Columns["ColTokuisakimei"].DataPropertyName = "tokuisakimei";

			//見積件名
			dv.Columns.Add("ColKenmei", "見積件名");
			dv.Columns["ColKenmei"].DataPropertyName = "mitsumorikenmei";

			//納品日
			dv.Columns.Add("ColNohinbi", "納品日");
			dv.Columns["ColNohinbi"].DataPropertyName = "nohinbi";

			//有効期限
			dv.Columns.Add("ColKigen", "有効期限");
			dv.Columns["ColKigen"].DataPropertyName = "yukokigen";

			//支払条件
			dv.Columns.Add("ColShiharaiJoken", "支払条件");
			dv.Columns["ColShiharaiJoken"].DataPropertyName = "shiharaijoken";

			//プロジェクトCD
			dv.Columns.Add("ColProjectCd", "プロジェクトCD");
			dv.Columns["ColProjectCd"].DataPropertyName = "projectcd";
			
			//プロジェクト名
			dv.Columns.Add("ColProjectmei", "プロジェクト名");
			dv.Columns["ColProjectmei"].DataPropertyName = "projectmei";

			// 社内備考ヘッダ
			dv.Columns.Add("ColShanaiBikoHeader", "社内備考ヘッダ");
			dv.Columns["ColShanaiBikoHeader"].DataPropertyName = "denpyoshanaibiko";

			// 社内備考明細
			dv.Columns.Add("ColShanaiBikoMeisai", "社内備考明細");
			dv.Columns["ColShanaiBikoMeisai"].DataPropertyName = "meisaishanaibiko";

			//受注no
			dv.Columns.Add("ColJuchuNo", "受注no");
			dv.Columns["ColJuchuNo"].DataPropertyName = "juchuno";

			//受注日
			dv.Columns.Add("ColJuchubi", "受注日");
			dv.Columns["ColJuchubi"].DataPropertyName = "juchubi";

			//売上no
			dv.Columns.Add("ColUriageNo", "売上no");
			dv.Columns["ColUriageNo"].DataPropertyName = "uriageno";

			//売上日
			dv.Columns.Add("ColUriagebi", "売上日");
			dv.Columns["ColUriagebi"].DataPropertyName = "uriagebi";
	
			KensakuModelCommon.SetGridStyle(dv);

			// Removing before adding keeps a single KeyPress handler when InitMeisai is called
			// again on the same grid.
			dv.KeyPress -= Dv_KeyPress;
			dv.KeyPress += Dv_KeyPress;

			dv.CellFormatting += Dv_CellFormatting;
		}

		private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
		}

		private void Dv_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		/// <summary>
		/// 検索実行
		/// </summary>
		/// <param name="dv"></param>
		public void SearchDisplay(DataGridView dv)
		{
			// GetParameter runs first, so header validation happens before the query is sent.
			Dictionary<string, object> parameters = GetParameter();

			DbAccess db = DbAccess.GetInstance();
			DataTable dt = null;
			dt = db.ExecuteQuery("Mitsumori.GetDenpyoKensaku", parameters);

			dv.DataSource = dt;
		}

		/// <summary>
		/// 選択された明細行を返す。
		/// </summary>
		/// <param name="dv"></param>
		/// <returns></returns>
		public DataSet GetSelectedItem(DataGridView dv)
		{
			// 選択されていない場合は処理しない
			if (dv.SelectedRows.Count <= 0) {
				return null;
			}

			DataSet ds = new DataSet();
			// Copies the selected row into an empty clone of the bound table, so the caller gets
			// the result columns with one row, held in a table separate from the grid's.
			DataTable selectTable = ((DataTable)dv.DataSource).Clone();
			selectTable.ImportRow(((DataRowView)dv.SelectedRows[0].DataBoundItem).Row);

			ds.Tables.Add(selectTable);

			return ds;
		}
		#endregion

		#region privateメソッド

		/// <summary>
		/// 自画面用の検索SQLパラメータ作成
		/// </summary>
		/// <returns></returns>
		protected Dictionary<string, object> GetParameter()
		{
			// エラーですべて終了させる。
			_header.Focus();
			// Focus and ValidateChildren let the header's validation events run before any of its
			// values are read.
			_header.ValidateChildren();

			Dictionary<string, object> param = new Dictionary<string, object>();

			//見積No
			decimal mitsumorinofr = 0;
			// With a blank box the range stays 0 to 9999999999. A parsed value sets both ends, so
			// '1234' sends 1234 to 1234. Text that fails decimal.TryParse, such as 'A12', keeps
			// the 0 to 9999999999 range without any message.
			decimal mitsumorinoto = 9999999999;
			if (!string.IsNullOrWhiteSpace(_header.textBoxMitsumoriNo.Text)) {

				decimal de1;
				if (decimal.TryParse(_header.textBoxMitsumoriNo.Text, out de1)) {
					mitsumorinofr = de1;
					mitsumorinoto = de1;
				}
			}

			// 受注No
			decimal juchunofr = 0;
			// The 受注 number follows the same rule: blank or unparseable text keeps 0 to
			// 9999999999.
			decimal juchunoto = 9999999999;
			if (!string.IsNullOrWhiteSpace(_header.textBoxJuchuNo.Text)) {

				decimal de1;
				if (decimal.TryParse(_header.textBoxJuchuNo.Text, out de1)) {
					juchunofr = de1;
					juchunoto = de1;
				}
			}

			//売上No
			decimal uriagenofr = 0;
			// The 売上 number follows the same rule again.
			decimal uriagenoto = 9999999999;
			if (!string.IsNullOrWhiteSpace(_header.textBoxUriageNo.Text)) {

				decimal de1;
				if (decimal.TryParse(_header.textBoxUriageNo.Text, out de1)) {
					uriagenofr = de1;
					uriagenoto = de1;
				}
			}

			param.Add("mitsumorinofr", mitsumorinofr);
			param.Add("mitsumorinoto", mitsumorinoto);
			// The picker values are sent as they are, including whatever time part they carry.
			param.Add("mitsumoribifr", _header.dateTimePickerMitsumoribiFr.Value);
			param.Add("mitsumoribito", _header.dateTimePickerMitsumoribiTo.Value);
			param.Add("juchunofr", juchunofr);
			param.Add("juchunoto", juchunoto);
			param.Add("uriagenofr", uriagenofr);
			param.Add("uriagenoto", uriagenoto);
			// Text filters are trimmed and wrapped in %, the SQL LIKE wildcard, so '12' becomes
			// '%12%' and an empty box becomes '%%'. shanaibiko comes from the header memo box, and
			// biko from textBoxBiko.
			param.Add("tokuisakicd", "%" + _header.textBoxTokuisakiCd.Text.Trim() + "%");
			param.Add("tokuisakimei", "%" + _header.textBoxTokuisakimei.Text.Trim() + "%");
			param.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");
			param.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");
			param.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");
			param.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");

			return param;
		}

		#endregion
	}
}
