/*
 * Runs the 単位 search for the IKensaku host. InitMeisai binds two grid columns to tanicd and
 * tanimei. SearchDisplay runs TaniMaster.GetTani and binds the result, and GetSelectedItem copies
 * the selected row into a new DataSet. GetParameter validates the header but returns an empty
 * dictionary, so the query gets no filter values.
 */
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
	/// <summary>
	/// 単位検索
	/// </summary>
	public class KensakuModelTani : IKensaku
	{
		protected HeaderKensakuTani _header = new HeaderKensakuTani();

		#region IdenpyoKensaku メンバ

		/// <summary>
		/// ユーザコントロールの名称
		/// </summary>
		public string Text
		{
			get
			{
				return "単位検索";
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
		}

		/// <summary>
		/// 検索結果明細レイアウト初期化
		/// </summary>
		/// <param name="dv"></param>
		public void InitMeisai(DataGridView dv)
		{
			KensakuModelCommon.ClearGridRowColumn(dv);

			// 単位CD
			dv.Columns.Add("ColTaniCd", "単位CD");
			dv.Columns["ColTaniCd"].DataPropertyName = "tanicd";

			// 単位名
			dv.Columns.Add("ColTanimei", "単位名");
			dv.Columns["ColTanimei"].DataPropertyName = "tanimei";

			KensakuModelCommon.SetGridStyle(dv);

			// Detaching before attaching leaves one KeyPress subscription after repeated
			// InitMeisai calls.
			dv.KeyPress -= Dv_KeyPress;
			dv.KeyPress += Dv_KeyPress;

			dv.CellFormatting += Dv_CellFormatting;
		}

		# region イベント

		private void Dv_CellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
		}

		private void Dv_KeyPress(object sender, KeyPressEventArgs e)
		{
		}

		#endregion

		/// <summary>
		/// 検索実行
		/// </summary>
		/// <param name="dv"></param>
		public void SearchDisplay(DataGridView dv)
		{
			// SQLパラメータを作る
			Dictionary<string, object> param = GetParameter();

			DbAccess db = DbAccess.GetInstance();
			DataTable dt = db.ExecuteQuery("TaniMaster.GetTani", param);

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
				// null means nothing was chosen, and callers must check for it before reading
				// tables.
				return null;
			}

			DataSet ds = new DataSet();
			// Clone keeps the schema only, and ImportRow then copies the first selected row,
			// giving a one-row table the caller owns.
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
			// Validation runs on the header's controls even though none of their values are read
			// here.
			_header.ValidateChildren();

			Dictionary<string, object> param = new Dictionary<string, object>();
			return param;
		}

		#endregion
	}
}
