/*
 * Holds process-wide settings and login state in one eagerly created instance reached through
 * GetInstance; the private constructor means every caller shares that instance. Plain properties
 * such as KishuTsuki, ZaikoKingakuHasuShoriKb and the connection string are assigned by other
 * code. The login-user properties read named columns from LoginUserDr on each access.
 */
using System;
using System.Data;
using System.Diagnostics;
using System.Windows.Forms;

namespace CALLEMEX
{
    public class CommonInfo
    {
        /// <summary>
        /// インスタンス
        /// </summary>
        private static CommonInfo _instance = new CommonInfo();

        #region "列挙型定義"

        /// <summary>
        /// 端数処理区分
        /// </summary>
        public enum EnumHasuShoriKb
        {
            /// <summary> 切捨て </summary>
            Kirisute = 1,

            /// <summary> 切上げ </summary>
            Kiriage = 2,

            /// <summary> 四捨五入 </summary>
            ShishaGonyu = 3
        }

        #endregion

        /// <summary>
        /// コンストラクタ
        /// </summary>
        private CommonInfo()
        {

        }

        /// <summary>
        /// インスタンスを取得
        /// </summary>
        /// <returns></returns>
        public static CommonInfo GetInstance()
        {
            return _instance;
        }

        /// <summary>
        /// データベース接続文字列
        /// </summary>
        public string RemoteDbConnectionStr
        {
            get;
            set;
        }

        /// <summary>
        /// ログインユーザ情報
        /// </summary>
        public DataRow LoginUserDr
        {
            get;
            set;
        }

        /// <summary>
        /// ログインユーザID
        /// </summary>
        public string LoginUserId
        {
            get;
            set;
        }

        /// <summary>
        /// ログインユーザ表示名
        /// </summary>
        public string LoginUserMei
        {
            get
            {
                // LoginUserDr must be set before this or the other login-user properties are read.
                // A null row throws NullReferenceException, and a row lacking the named column
                // throws as well.
                return LoginUserDr["usermei"].ToString();
            }
        }

        /// <summary>
        /// ログインユーザ部署コード
        /// </summary>
        public string LoginUserBushoCd
        {
            get
            {
                return LoginUserDr["bushocd"].ToString();
            }
        }

        /// <summary>
        /// ログインユーザ部署名
        /// </summary>
        public string LoginUserBushoMei
        {
            get
            {
                return LoginUserDr["bushomei"].ToString();
            }
        }

        /// <summary>
        /// ログインユーザ権限グループ
        /// </summary>
        public string KengenGrp
        {
            get
            {
                return LoginUserDr["kengengrp"].ToString();
            }
        }

        /// <summary>
        /// 端末名
        /// </summary>
        public string Tanmatsumei
        {
            get
            {
                return Environment.MachineName;
                //表示している計算機の名前を取得できる。
            }
        }

        /// <summary>
        /// 期首月
        /// </summary>
        public int KishuTsuki
        {
            // Fiscal start month read by GetNendo and GetKishuDate in CommonFuncs; GetKishuDate
            // needs a value from 1 to 12.
            get;
            set;
        }

        /// <summary>
        /// 消費税率
        /// </summary>
        public decimal Shohizeiritsu
        {
            get;
            set;
        }

        /// <summary>
        /// 在庫金額端数処理区分
        /// </summary>
        public EnumHasuShoriKb ZaikoKingakuHasuShoriKb
        {
            // Read by CommonFuncs.Hasushori; until assigned it holds 0, which matches no named
            // member and so rounds down there.
            get;
            set;
        }

        /// <summary>
        /// 帳票出力先
        /// </summary>
        public String ChohyoOutDir
        {
            get;
            set;
        }

        /// <summary>
        /// アプリケーションのバージョン
        /// </summary>
        public string ProgramVersion
        {
            get
            {
                // Reads the file version resource of the running executable on each access.
                return FileVersionInfo.GetVersionInfo(Application.ExecutablePath).FileVersion;
            }
        }
    }
}
