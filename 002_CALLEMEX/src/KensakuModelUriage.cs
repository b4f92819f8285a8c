/*
 * Runs the 売上 search for the IKensaku host. InitHeader seeds the from/to date pickers through
 * CommonDbFunc.GetShokichiDate, and InitMeisai binds nine grid columns to the fields of
 * Uriage.GetDenpyoKensaku. SearchDisplay builds parameters from the header and binds the returned
 * table. Number boxes become from/to ranges, dates pass through CommonFuncs.GetDateTruncTime, and
 * text boxes become %-wrapped patterns. GetSelectedItem copies the chosen row out.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
	/// <summary>
	/// 売上情報検索画面を表示する
	/// </summary>
	public class KensakuModelUriage : IKensaku
	{
		/// <summary>
		/// 検索条件画面
		/// </summary>
		protected HeaderKensakuUriage _header = new HeaderKensakuUriage();

		#region IdenpyoKensaku メンバ

		/// <summary>
		/// ユーザコントロールの名称
		/// </summary>
		public string Text
		{
			get
			{
				return "売上検索";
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
			// The from picker uses Kaishibi and the to picker Shuryobi, each with its own key, to
			// get its starting value.
			_header.dateTimePickerUriagebiFr.Value = CommonDbFunc.GetShokichiDate(" ", "UriageDenpyoKensaku_UriagebiFr",
				CommonDbFunc.EnumDateShokichiType.Kaishibi);

			_header.dateTimePickerUriagebiTo.Value = CommonDbFunc.GetShokichiDate(" ", "UriageDenpyoKensaku_UriagebiTo",
				CommonDbFunc.EnumDateShokichiType.Shuryobi);
		}

		/// <summary>
		/// 検索結果明細レイアウト初期化
		/// </summary>
		/// <param name="dv"></param>
		public void InitMeisai(DataGridView dv)
		{
			KensakuModelCommon.ClearGridRowColumn(dv);

			//売上No
			dv.Columns.Add("ColUriageNo", "売上No");
			dv.Columns["ColUriageNo"].DataPropertyName = "uriageno";

			//売上日
			dv.Columns.Add("ColUriagebi", "売上日");
			dv.Columns["ColUriagebi"].DataPropertyName = "uriagebi";

			//得意先CD
			dv.Columns.Add("ColTokuisakiCd", "得意先CD");
			dv.Columns["ColTokuisakiCd"].DataPropertyName = "tokuisakicd";

			//得意先名
			dv.Columns.Add("ColTokuisakimei", "得意先名");
			dv.Columns["ColTokuisakimei"].DataPropertyName = "tokuisakimei";

			//請求日
			dv.Columns.Add("ColSeikyubi", "請求日");
			dv.Columns["ColSeikyubi"].DataPropertyName = "seikyubi";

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
	
			KensakuModelCommon.SetGridStyle(dv);

			// Removing before adding keeps a single KeyPress handler when the grid is initialised
			// again.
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
			// Parameters are built first, so the header's validation runs before the query.
			Dictionary<string, object> parameters = GetParameter();

			DbAccess db = DbAccess.GetInstance();
			DataTable dt = null;
			dt = db.ExecuteQuery("Uriage.GetDenpyoKensaku", parameters);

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
			// Copies the first selected row into an empty clone of the bound table, so the DataSet
			// holds one row with the result's columns.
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
			// Focus and ValidateChildren let the header's validation events run before its values
			// are read.
			_header.ValidateChildren();

			Dictionary<string, object> param = new Dictionary<string, object>();

			//売上No
			decimal uriagenofr = 0;
			// A blank box keeps 0 to 9999999999. Text that parses sets both ends to the value, so
			// '5678' sends 5678 to 5678. Text that does not parse, like '5x', keeps the wide range
			// without any message.
			decimal uriagenoto = 9999999999;
			if (!string.IsNullOrWhiteSpace(_header.textBoxUriageNo.Text)) {

				decimal de1;
				if (decimal.TryParse(_header.textBoxUriageNo.Text, out de1)) {
					uriagenofr = de1;
					uriagenoto = de1;
				}
			}
			
			// 受注No
			decimal juchunofr = 0;
			// The 受注 number follows the same rule.
			decimal juchunoto = 9999999999;
			if (!string.IsNullOrWhiteSpace(_header.textBoxJuchuNo.Text)) {

				decimal de1;
				if (decimal.TryParse(_header.textBoxJuchuNo.Text, out de1)) {
					juchunofr = de1;
					juchunoto = de1;
				}
			}

			param.Add("uriagenofr", uriagenofr);
			param.Add("uriagenoto", uriagenoto);
			// Each picker value goes through CommonFuncs.GetDateTruncTime before it is sent.
			param.Add("uriagebifr", CommonFuncs.GetDateTruncTime(_header.dateTimePickerUriagebiFr.Value));
			param.Add("uriagebito", CommonFuncs.GetDateTruncTime(_header.dateTimePickerUriagebiTo.Value));
			// Text filters are trimmed and wrapped in %, the SQL LIKE wildcard, so '12' becomes
			// '%12%' and a blank box becomes '%%'.
			param.Add("tokuisakicd", "%" + _header.textBoxTokuisakiCd.Text.Trim() + "%");
			param.Add("tokuisakimei", "%" + _header.textBoxTokuisakimei.Text.Trim() + "%");
			param.Add("shanaibiko", "%" + _header.textBoxShanaiBikoHeader.Text.Trim() + "%");
			param.Add("biko", "%" + _header.textBoxBiko.Text.Trim() + "%");
			param.Add("projectcd", "%" + _header.textBoxProjectCd.Text.Trim() + "%");
			param.Add("projectmei", "%" + _header.textBoxProjectmei.Text.Trim() + "%");
			
			param.Add("juchunofr", juchunofr);
			param.Add("juchunoto", juchunoto);

			return param;
		}

		#endregion
	}
}
