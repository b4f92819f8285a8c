using System;
using System.Data;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// プルーフリストモデル共通（機能コード・画面名・ヘッダ）
    /// </summary>
    /// <typeparam name="THeader">ヘッダコントロール</typeparam>
    public abstract class ProofListModelBase<THeader> : IProofList where THeader : UserControl, new()
    {
        public FormCallemexMain CallemexMainDlg { get; set; }

        protected THeader _header = new THeader();

        private readonly string _kinoCd;

        private readonly string _title;

        protected ProofListModelBase(string kinoCd, string title)
        {
            this._kinoCd = kinoCd;
            this._title = title;
            // 明細を持たないプルーフリストは画面を開く前に未実装を知らせる
            if (this.GetType().GetMethod("InitMeisai").DeclaringType == typeof(ProofListModelBase<THeader>))
            {
                throw new NotImplementedException(title + ": プルーフリストは未実装");
            }
        }

        //------------------------------
        // 機能コード
        //------------------------------
        public string GetKinoCd()
        {
            return this._kinoCd;
        }

        //------------------------------
        // 画面名
        //------------------------------
        public string Title
        {
            get
            {
                return this._title;
            }
        }

        //------------------------------
        // ヘッダレイアウト
        //------------------------------
        public UserControl GetHeaderLayout()
        {
            return this._header;
        }

        /// <summary>
        /// ヘッダ情報の初期化
        /// </summary>
        public virtual void InitHeader()
        {
        }

        /// <summary>
        /// 明細グリッドビュー初期化
        /// </summary>
        public virtual void InitMeisai(DataGridView dv)
        {
            throw new NotImplementedException(this.Title + ": プルーフリストは未実装");
        }

        /// <summary>
        /// データ取得
        /// </summary>
        public virtual DataTable GetData()
        {
            throw new NotImplementedException(this.Title + ": プルーフリストは未実装");
        }

        /// <summary>
        /// 明細列設定（{列名, 見出し} の並び）
        /// </summary>
        protected static void SetMeisaiColumns(DataGridView dv, string[,] cols)
        {
            KensakuModelCommon.ClearGridRowColumn(dv);
            for (int i = 0; i < cols.GetLength(0); i++)
            {
                dv.Columns.Add("Col" + cols[i, 0], cols[i, 1]);
                dv.Columns["Col" + cols[i, 0]].DataPropertyName = cols[i, 0];
            }
            KensakuModelCommon.SetGridStyle(dv);
        }
    }
}
