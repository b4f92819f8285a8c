/*
 * Runs named SQL statements against PostgreSQL through Npgsql using one shared DbAccess instance.
 * Statement text is looked up by name in DefineSql, may have ★n★ markers replaced with literal
 * text, and receives named parameters from a dictionary. ExecuteQuery and ExecuteQueryVarStatement
 * open a connection per call for reads. TransactionExecute and TransactionExecuteVarStatement open
 * one connection and transaction, hand the caller's callback delegates bound to both, and commit
 * once the callback returns. The static DisableDbAccess flag short-circuits all four public entry
 * points.
 */
using System;
using System.Collections.Generic;
using System.Data;
using Npgsql;

namespace CALLEMEX
{
    /// <summary>
    /// DB実行クラス
    /// </summary>
    public class DbAccess
    {
        /// <summary>
        /// DB実行・参照メソッドのデリゲート
        /// </summary>
        /// <param name="slqName"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public delegate DataTable ExecQueryDelegate(string slqName, IDictionary<string, object> param);

        /// <summary>
        /// DB実行・更新メソッドのデリゲート
        /// </summary>
        /// <param name="slqName"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public delegate int ExecNonQueryDelegate(string slqName, IDictionary<string, object> param);

        /// <summary>
        /// TransactionExecuteのコールバックのデリゲート
        /// </summary>
        /// <param name="execQuery"></param>
        /// <param name="execNonQuery"></param>
        /// <returns></returns>
        public delegate int ExequteNonQueryCallBackDelegate(ExecQueryDelegate execQuery, ExecNonQueryDelegate execNonQuery);


        /// <summary>
        /// DB実行・参照メソッドのデリゲート
        /// </summary>
        /// <param name="slqName"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public delegate DataTable ExecQueryDelegateVarStatement(string slqName, IDictionary<string, object> param, IDictionary<int, string> repDict);

        /// <summary>
        /// DB実行・更新メソッドのデリゲート
        /// </summary>
        /// <param name="slqName"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public delegate int ExecNonQueryDelegateVarStatement(string slqName, IDictionary<string, object> param, IDictionary<int, string> repDict);

        /// <summary>
        /// TransactionExecuteのコールバックのデリゲート
        /// </summary>
        /// <param name="execQuery"></param>
        /// <param name="execNonQuery"></param>
        /// <returns></returns>
        public delegate int ExequteNonQueryVarStatementCallBackDelegate(ExecQueryDelegateVarStatement execQuery, ExecNonQueryDelegateVarStatement execNonQuery);
        /// <summary>
        /// インスタンス(シングルトン)
        /// </summary>
        private static DbAccess _instance = new DbAccess();

        /// <summary>
        /// DBアクセス制御フラグ
        /// </summary>
        public static bool DisableDbAccess = false;

        /// <summary>
        /// データベース接続文字列
        /// </summary>
        public string ConnectionStr
        {
            // Must be set before any public method runs; each call builds a new NpgsqlConnection
            // from it.
            get;
            set;
        }

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private DbAccess()
        {

        }

        /// <summary>
        /// インスタンスを取得
        /// </summary>
        /// <returns></returns>
        public static DbAccess GetInstance()
        {
            // Returns the instance created with the class; DbAccess has no public constructor.
            return _instance;
        }

        /// <summary>
        /// データベースから情報を参照する
        /// </summary>
        /// <param name="sqlNme"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable ExecuteQuery(string sqlNme, IDictionary<string, object> param)
        {
            // Callers then see an empty DataTable with no columns and zero rows instead of an
            // error.
            if (DisableDbAccess)
            {
                // DBアクセス禁止の場合は空を返す
                return new DataTable();
            }

            // The using block disposes the connection even when the query throws; the explicit
            // Close runs only on success. A null from internalExecuteQuery, meaning an unknown SQL
            // name, is passed back unchanged, unlike the empty table returned when access is
            // disabled.
            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionStr))
            {
                // DB接続
                con.Open();

                // DB実行
                DataTable retDt = this.internalExecuteQuery(con, sqlNme, param);

                // DB切断
                con.Close();

                return retDt;
            }

        }

        /// <summary>
        /// データベースから情報を参照する
        /// </summary>
        /// <param name="sqlNme"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        public DataTable ExecuteQueryVarStatement(string sqlNme, IDictionary<string, object> param, IDictionary<int, string> repDict)
        {
            if (DisableDbAccess)
            {
                // DBアクセス禁止の場合は空を返す
                return new DataTable();
            }

            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionStr))
            {
                // DB接続
                con.Open();

                // DB実行
                DataTable retDt = this.internalExecuteQueryVarStatement(con, sqlNme, param, repDict);

                // DB切断
                con.Close();

                return retDt;
            }

        }

        /// <summary>
        /// データベースにトランザクションを使って更新を行う
        /// </summary>
        /// <param name="execNonQueryProc"></param>
        /// <returns></returns>
        public int TransactionExecute(ExequteNonQueryCallBackDelegate execNonQueryProc)
        {
            // Disabled access reports 0 without running the callback.
            if (DisableDbAccess)
            {
                // DBアクセス禁止の場合は０件で正常終了
                return 0;
            }

            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionStr))
            {
                // SQLリソースの先にDBのオープンをしてしまうとリソースが無いと言われるのでここでインスタンスを作っている。２度同じことをしないように
                DefineSql.GetInstance();

                con.Open();

                int retCnt = 0;

                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    // Both delegates close over the same connection and transaction. Every read
                    // and write the callback makes therefore sees the others' uncommitted changes
                    // and is committed together. The callback's own return value becomes the
                    // result.
                    retCnt = execNonQueryProc(
                                    (string sqlName, IDictionary<string, object> param) => { return this.internalExecuteQuery(con, sqlName, param, tran); },
                                    (string sqlName, IDictionary<string, object> param) => { return this.internalExecuteNonQuery(con, tran, sqlName, param); }
                                );
                    // Reached only if the callback returns normally; if it throws, disposing the
                    // uncommitted transaction rolls back all of its work and the exception
                    // propagates.
                    tran.Commit();
                }

                return retCnt;
            }
        }

        /// <summary>
        /// データベースにトランザクションを使って更新を行う
        /// </summary>
        /// <param name="execNonQueryProc"></param>
        /// <returns></returns>
        public int TransactionExecuteVarStatement(ExequteNonQueryVarStatementCallBackDelegate execNonQueryProc)
        {
            if (DisableDbAccess)
            {
                // DBアクセス禁止の場合は０件で正常終了
                return 0;
            }

            using (NpgsqlConnection con = new NpgsqlConnection(ConnectionStr))
            {
                // SQLリソースの先にDBのオープンをしてしまうとリソースが無いと言われるのでここでインスタンスを作っている。２度同じことをしないように
                DefineSql.GetInstance();

                con.Open();

                int retCnt = 0;

                using (NpgsqlTransaction tran = con.BeginTransaction())
                {
                    // Same as TransactionExecute, but each delegate call also takes the ★n★
                    // replacement dictionary for its statement.
                    retCnt = execNonQueryProc(
                                    (string sqlName, IDictionary<string, object> param, IDictionary<int, string> repDict) => { return this.internalExecuteQueryVarStatement(con, sqlName, param, repDict, tran); },
                                    (string sqlName, IDictionary<string, object> param, IDictionary<int, string> repDict) => { return this.internalExecuteNonQueryVarStatement(con, tran, sqlName, param, repDict); }
                                );
                    tran.Commit();
                }

                return retCnt;
            }
        }

        /// <summary>
        /// 参照を実行する
        /// </summary>
        /// <param name="slqName"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private DataTable internalExecuteQuery(NpgsqlConnection con, string slqName, IDictionary<string, object> param, NpgsqlTransaction tran = null)
        {
            // An unknown SQL name returns null rather than throwing, so callers must handle null
            // as well as an empty table.
            string sql = DefineSql.GetInstance().GetSql(slqName);
            if (string.IsNullOrEmpty(sql))
            {
                return null;
            }

            // Reads made inside a transaction must enlist it; plain reads pass no transaction.
            NpgsqlCommand cmd = (tran != null) ? new NpgsqlCommand(sql, con, tran) : new NpgsqlCommand(sql, con);
            cmd.Parameters.Clear();

            // パラメータ追加
            foreach (var itemKey in param.Keys)
            {
                // Each dictionary key is used as the parameter name, and a null value is sent as
                // DBNull.Value, that is, SQL NULL.
                cmd.Parameters.Add(new NpgsqlParameter(itemKey, param[itemKey] ?? DBNull.Value));
            }

            DataTable dt = new DataTable();
            NpgsqlDataAdapter dap = new NpgsqlDataAdapter(cmd);
            // Because the connection is already open, Fill leaves it open for the caller to close.
            dap.Fill(dt);

            return dt;
        }

        /// <summary>
        /// 参照を実行する
        /// </summary>
        /// <param name="slqName"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private DataTable internalExecuteQueryVarStatement(NpgsqlConnection con, string slqName, IDictionary<string, object> param, IDictionary<int, string> repDict, NpgsqlTransaction tran = null)
        {
            string sql = DefineSql.GetInstance().GetSql(slqName);
            if (string.IsNullOrEmpty(sql))
            {
                return null;
            }

            // ★1★などを動的な文字列で置換する
            string checkSql = sql;
            // Each pair replaces every ★key★ occurrence with its value as raw SQL text before the
            // command is built, so it can vary parts that parameters cannot, such as an ORDER BY
            // clause. For example, {1: "name DESC"} turns "ORDER BY ★1★" into "ORDER BY name
            // DESC". Markers with no entry stay in the text.
            foreach (var itemKey in repDict)
            {
                checkSql = checkSql.Replace(string.Format("★{0}★", itemKey.Key), itemKey.Value);
            }

            NpgsqlCommand cmd = (tran != null) ? new NpgsqlCommand(checkSql, con, tran) : new NpgsqlCommand(checkSql, con);
            cmd.Parameters.Clear();

            // パラメータ追加
            foreach (var itemKey in param.Keys)
            {
                // Null values are sent as DBNull here too, as in internalExecuteQuery.
                cmd.Parameters.Add(new NpgsqlParameter(itemKey, param[itemKey] ?? DBNull.Value));
            }

            DataTable dt = new DataTable();
            NpgsqlDataAdapter dap = new NpgsqlDataAdapter(cmd);
            dap.Fill(dt);

            return dt;
        }


        /// <summary>
        /// 更新を実行する
        /// </summary>
        /// <param name="slqName"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private int internalExecuteNonQuery(NpgsqlConnection con, NpgsqlTransaction tran, string slqName, IDictionary<string, object> param)
        {
            string sql = DefineSql.GetInstance().GetSql(slqName);
            if (string.IsNullOrEmpty(sql))
            {
                // An unknown SQL name gives -1, which is distinct from any real affected-row count
                // of 0 or more.
                return -1;
            }

            NpgsqlCommand cmd = new NpgsqlCommand(sql, con, tran);
            cmd.Parameters.Clear();

            // パラメータ追加
            foreach (var itemKey in param.Keys)
            {
                cmd.Parameters.Add(new NpgsqlParameter(itemKey, param[itemKey] ?? DBNull.Value));
            }

            // Returns the affected-row count that PostgreSQL reports for the statement.
            return cmd.ExecuteNonQuery();
        }

        /// <summary>
        /// 更新を実行する
        /// </summary>
        /// <param name="slqName"></param>
        /// <param name="param"></param>
        /// <returns></returns>
        private int internalExecuteNonQueryVarStatement(NpgsqlConnection con, NpgsqlTransaction tran, string slqName, IDictionary<string, object> param, IDictionary<int, string> repDict)
        {
            string sql = DefineSql.GetInstance().GetSql(slqName);
            if (string.IsNullOrEmpty(sql))
            {
                return -1;
            }

            // ★1★などを動的な文字列で置換する
            string checkSql = sql;
            foreach (var itemKey in repDict)
            {
                // Replacement works as in internalExecuteQueryVarStatement; the command then
                // always runs inside the caller's transaction.
                checkSql = checkSql.Replace(string.Format("★{0}★", itemKey.Key), itemKey.Value);
            }

            NpgsqlCommand cmd = new NpgsqlCommand(checkSql, con, tran);
            cmd.Parameters.Clear();

            // パラメータ追加
            foreach (var itemKey in param.Keys)
            {
                cmd.Parameters.Add(new NpgsqlParameter(itemKey, param[itemKey] ?? DBNull.Value));
            }

            return cmd.ExecuteNonQuery();
        }
    }
}
