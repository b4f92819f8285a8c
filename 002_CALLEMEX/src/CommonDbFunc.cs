/*
 * Static helpers for database work: lock rows, operation logs, approval and code lookups, report
 * issue history and its breakdown rows, and default dates for screen controls. Overloads that take
 * execQuery/execNonQuery run inside a transaction the caller already holds, while overloads
 * without them open their own through DbAccess.TransactionExecute and wrap the same work. User ids
 * and terminal names come from the CommonInfo singleton. The one piece of shared state is a static
 * cache of default-value rows, which StoreShokichiList must fill before GetShokichiDate can return
 * anything but its fallbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

namespace CALLEMEX
{
	public class CommonDbFunc
	{
		/// <summary>
		/// Describes one lock row; which fields matter depends on HaitaKb, and null strings are
		/// sent as a single space by both InsertHaita and DeleteHaita.
		/// </summary>
		public class HaitaInfo
		{
			public EnumHaitaKb HaitaKb { get; set; }
			public string DenpyoShuruiCd { get; set; }
			public IEnumerable<decimal> DenpyoNo { get; set; }
			public string MasterCd { get; set; }
			public string TokuisakiCd { get; set; }
			public string ShiiresakiCd { get; set; }
			/// <summary>
			/// A non-nullable DateTime, so an unset value reaches the query as DateTime.MinValue
			/// rather than null.
			/// </summary>
			public DateTime Tanaoroshibi { get; set; }
			public string TanaoroshiSokoCd { get; set; }
			public string KinoCd { get; set; }
			public string Riyosha { get; set; }
			public string Tanmatsumei { get; set; }
		}



		/// <summary>
		/// Writes one lock row through the "Haita.Insert" statement and returns the count reported
		/// by execNonQuery. The enum is shifted by one when stored, e.g. Master (3) becomes "4",
		/// and any other value throws before the database is touched.
		/// </summary>
		public static int InsertHaita(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery, HaitaInfo haita)
		{
			CommonInfo common = CommonInfo.GetInstance();
			string haitakb;
			switch (haita.HaitaKb)
			{
				case EnumHaitaKb.DenpyoNyuryoku:
					haitakb = "1"; break;
				case EnumHaitaKb.Shimeshori:
					haitakb = "2"; break;
				case EnumHaitaKb.Tanaoroshi:
					haitakb = "3"; break;
				case EnumHaitaKb.Master:
					haitakb = "4"; break;
				default:
					throw new NotImplementedException("排他処理で未定義の排他区分が指定されました");
			}
			Dictionary<string, object> dicParam = new Dictionary<string, object>();
			dicParam.Add("haitakb", haitakb);
			dicParam.Add("denpyoshuruicd", haita.DenpyoShuruiCd ?? " ");
			// Document numbers become one string joined by "_:", e.g. {10, 25} gives "10_:25", and
			// an empty sequence gives "". DenpyoNo must not be null, or LINQ Select throws.
			dicParam.Add("srclist", string.Join("_:", haita.DenpyoNo.Select(x => x.ToString())).TrimEnd("_:".ToArray() ) );
			dicParam.Add("mastercd", haita.MasterCd ?? " ");
			dicParam.Add("tokuisakicd", haita.TokuisakiCd ?? " " );
			dicParam.Add("shiiresakicd", haita.ShiiresakiCd ?? " ");
			dicParam.Add("tanaoroshibi", haita.Tanaoroshibi );
			dicParam.Add("tanaoroshisokocd", haita.TanaoroshiSokoCd ?? " " );
			//排他機能コードには処理機能コード　
			dicParam.Add("kinocd", haita.KinoCd  ?? " " );
			// Riyosha and Tanmatsumei fall back to the logged-in user and terminal instead of a
			// space, unlike the other optional fields.
			dicParam.Add("riyosha", haita.Riyosha ?? common.LoginUserId );
			dicParam.Add("tanmatsumei", haita.Tanmatsumei ?? common.Tanmatsumei  );
			dicParam.Add("sakuseiuserid", common.LoginUserId);
			dicParam.Add("koshinuserid", common.LoginUserId);
			return execNonQuery("Haita.Insert", dicParam);
		}


		/// <summary>
		/// Removes lock rows with "Haita.Delete", matching on the same type code, document type,
		/// document list, codes and stocktaking values that InsertHaita stores. The user, terminal
		/// and function code are not sent, so they play no part in the match.
		/// </summary>
		public static int DeleteHaita(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery, HaitaInfo haita)
		{
			string haitakb;
			switch (haita.HaitaKb)
			{
				case EnumHaitaKb.DenpyoNyuryoku:
					haitakb = "1"; break;
				case EnumHaitaKb.Shimeshori:
					haitakb = "2"; break;
				case EnumHaitaKb.Tanaoroshi:
					haitakb = "3"; break;
				case EnumHaitaKb.Master:
					haitakb = "4"; break;
				default:
					throw new NotImplementedException("排他処理で未定義の排他区分が指定されました");
			}
			Dictionary<string, object> dicParam = new Dictionary<string, object>();
			dicParam.Add("haitakb", haitakb );
			// Defaulted to a space the same way as on insert, so a null DenpyoShuruiCd
			// matches the space stored by InsertHaita.
			dicParam.Add("denpyoshuruicd", haita.DenpyoShuruiCd ?? " ");
			// Must build the list exactly as InsertHaita does, or the delete will not match the
			// stored string.
			dicParam.Add("srclist",
				string.Join("_:", haita.DenpyoNo.Select(x => x.ToString())).TrimEnd("_:".ToArray()));
			dicParam.Add("mastercd", haita.MasterCd ?? " ");
			dicParam.Add("tokuisakicd", haita.TokuisakiCd ?? " ");
			dicParam.Add("shiiresakicd", haita.ShiiresakiCd ?? " ");
			dicParam.Add("tanaoroshibi", haita.Tanaoroshibi);
			dicParam.Add("tanaoroshisokocd", haita.TanaoroshiSokoCd ?? " ");

			return execNonQuery("Haita.Delete", dicParam);
		}

		/// <summary>
		/// Writes one operation-log row in the caller's transaction. The operation type is stored
		/// as its enum number in text, e.g. Print becomes "6".
		/// </summary>
		public static void InsertSosaLog(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery, string kinoCd, EnumSosaKb sosaKb, string parameter, int kensu)
		{
			CommonInfo common = CommonInfo.GetInstance();
			Dictionary<string, object> dicParam = new Dictionary<string, object>();
			dicParam.Add("tanmatsumei", common.Tanmatsumei);
			dicParam.Add("sosakb", ((int)sosaKb).ToString() );
			dicParam.Add("kinocd", kinoCd);
			dicParam.Add("parameter", parameter);
			dicParam.Add("kensu", kensu);
			dicParam.Add("riyosha", common.LoginUserId);
			dicParam.Add("sakuseiuserid", common.LoginUserId);
			dicParam.Add("koshinuserid", common.LoginUserId);
			execNonQuery("SosaLog.InsertSosaLog", dicParam);
		}

		/// <summary>
		/// Runs the log insert in its own transaction; the lambda returns 1 only because
		/// TransactionExecute expects a result.
		/// </summary>
		public static void InsertSosaLog(string kinoCd, EnumSosaKb sosaKb, string parameter, int kensu)
		{
			DbAccess dba  = DbAccess.GetInstance();
			dba.TransactionExecute ( (execQuery, execNonQuery) =>
				{
					 InsertSosaLog( execQuery, execNonQuery, kinoCd, sosaKb, parameter, kensu);
					 return 1;
				});

		}

		/// <summary>
		/// Reads matching approval rows via "Shonin.SelectShonin" outside any transaction; the
		/// three values are sent as given, nulls included.
		/// </summary>
		public static DataTable SelectShonin(string kinoCd, string tantoshaid, string shoninshaid)
		{
			DbAccess dba = DbAccess.GetInstance();
			Dictionary<string, object> dicParam = new Dictionary<string, object>();
			dicParam.Add("kinocd", kinoCd);
			dicParam.Add("tantoshaid", tantoshaid);
			dicParam.Add("shoninshaid", shoninshaid);
			return dba.ExecuteQuery("Shonin.SelectShonin", dicParam);
		}

		/// <summary>
		/// Returns the code-master rows for one code type, passed as the "kbtype" parameter.
		/// </summary>
		public static DataTable GetKbnTyp(string kbnType)
		{
			DbAccess dba = DbAccess.GetInstance();
			Dictionary<string, object> dicParam = new Dictionary<string, object>();
			dicParam.Add("kbtype", kbnType);
			return dba.ExecuteQuery("KubunMaster.GetKubunTyp", dicParam);
		}

		/// <summary>
		/// Same as GetKbnTyp but narrowed to one code within the type.
		/// </summary>
		public static DataTable GetKbnTypeCd(string kbnType,string kbnCd)
		{
			DbAccess dba = DbAccess.GetInstance();
			Dictionary<string, object> dicParam = new Dictionary<string, object>();
			dicParam.Add("kbtype", kbnType);
			dicParam.Add("kbcd", kbnCd);
			return dba.ExecuteQuery("KubunMaster.GetKubunTypeCd", dicParam);
		}

		public class ChohyoUchiwakeInfo
		{
			public EnumChohyoKb chohyokb { get; set; }
			public decimal chohyono { get; set; }
			public string denpyoshuruicd { get; set; }
			public decimal denpyono { get; set; }
			public decimal rirekino { get; set; }
		}
		/// <summary>
		/// Header data for one report issue; Chohyokb and Chohyono are also reused as the key of
		/// the breakdown rows.
		/// </summary>
		public class ChohyoHakkoInfo
		{
			public EnumChohyoKb Chohyokb { get; set; }
			public decimal Chohyono { get; set; }
			public DateTime Kijunbi { get; set; }
			public string Hakkosha { get; set; }
			public DateTime Hakkonichiji { get; set; }
			public string Hakkoriyu { get; set; }
			public string Tantoshaid { get; set; }
			public string Bushocd { get; set; }
			/// <summary>
			/// Nullable because a report may be issued before approval; the null goes to the query
			/// unchanged.
			/// </summary>
			public DateTime? Shoninnichiji { get; set; }
			public string Shoninshaid { get; set; }
		}
		/// <summary>
		/// The numeric values are what gets stored, as text, and ConvertStrToChohyoKb reads them
		/// back, so a value must not be renumbered without both sides changing.
		/// </summary>
		public enum EnumChohyoKb
		{
			Seikyusho			= 1,
			Shiharaisho			= 2,
			Mitsumorisho		= 3,
			ChumonUkesho		= 4,
			ShukkaSashizusho	= 5,
			MaeukeSeikyusho		= 6,
			PickkingList		= 7,
			UriageMeisaihyo     = 8,
			Nohinsho            = 9,
			KaishuYoteihyo      = 10,
			Ryoshusho           = 11,
			UrikakeZandakaIchiranhyo	= 12,
			Shiwakecho			= 13,
			Hatchusho			= 14,
			Urikakecho			= 15,
			Kaikakecho			= 16,
			GenkinSuitocho		= 17,
			YokinSuitocho		= 18,
			UrikakekinMotocho	= 19,
			KaikakekinMotocho	= 20,
			ShohinAridakacho	= 21,
			KoteiShisanDaicho	= 22,
			Shisanhyo			= 23,
			TaishakuTaishohyo	= 24,
			SonekiKeisansho		= 25,
			SokanjoMotocho		= 26,
			ZaikoMotocho		= 27,
			ZaikoIchiranhyo		= 28,
			Tanaoroshihyo		= 29,
			ZaikoBunseki		= 30,
			TaishoLotGanyuHinmokuIchiranhyo	= 31,
			TaishoLotKoseiHinmokuIchiranhyo	= 32,
			LotTracehyo			= 33,
		}


		/// <summary>
		/// Writes the issue-history row alone in its own transaction.
		/// </summary>
		public static void InsertChohyoHakkoRireki(ChohyoHakkoInfo hakkoInfo )
		{
			DbAccess db = DbAccess.GetInstance();
			db.TransactionExecute (( execq,execnoq ) =>
				{
					CommonDbFunc.InsertChohyoHakkoRireki( execq, execnoq, hakkoInfo );
					return 1;
				});
		}
		/// <summary>
		/// Writes the history row and its breakdown row in one transaction, so a failure in the
		/// second rolls back the first.
		/// </summary>
		public static void InsertChohyoHakkoRirekiAndUchiwake(ChohyoHakkoInfo hakkoInfo ,decimal denpyoNo , decimal rirekiNo , string denpyoShuruiCd)
		{
			DbAccess db = DbAccess.GetInstance();
			db.TransactionExecute ( ( execq , execnoq ) =>
				 {
				 	CommonDbFunc.InsertChohyoHakkoRireki( execq, execnoq, hakkoInfo );
					// InsertChohyoUchiwake takes document type first and number second, unlike
					// this method's own parameter order, so keep the arguments matched by name.
					InsertChohyoUchiwake( execq, execnoq, hakkoInfo, denpyoShuruiCd , denpyoNo , rirekiNo );
					return 1;
				});
		}


		/// <summary>
		/// Inserts one issue-history row in the caller's transaction, with the logged-in user as
		/// both creator and updater.
		/// </summary>
		public static void InsertChohyoHakkoRireki(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery , ChohyoHakkoInfo hakkoInfo )
		{
			CommonInfo ci = CommonInfo.GetInstance();
			Dictionary<string, object> dicParam = new Dictionary<string, object>();
			dicParam.Add("chohyokb", ( (int)hakkoInfo.Chohyokb).ToString() );
			dicParam.Add("chohyono", hakkoInfo.Chohyono );
			dicParam.Add("kijunbi", hakkoInfo.Kijunbi );
			dicParam.Add("hakkosha", hakkoInfo.Hakkosha );
			dicParam.Add("hakkoriyu", hakkoInfo.Hakkoriyu );
			dicParam.Add("tantoshaid", hakkoInfo.Tantoshaid );
			dicParam.Add("bushocd", hakkoInfo.Bushocd );
			dicParam.Add("shoninnichiji", hakkoInfo.Shoninnichiji );
			dicParam.Add("shoninshaid", hakkoInfo.Shoninshaid);
			dicParam.Add("sakuseiuserid", ci.LoginUserId);
			dicParam.Add("koshinuserid", ci.LoginUserId);
			execNonQuery(  "ChohyoHakkoRireki.InsertHakkoRireki", dicParam);
		}

		/// <summary>
		/// Inserts one breakdown row that ties a report issue, keyed by report type and number, to
		/// one document and its history number.
		/// </summary>
		public static void InsertChohyoUchiwake(DbAccess.ExecQueryDelegate execQuery, DbAccess.ExecNonQueryDelegate execNonQuery, ChohyoHakkoInfo hakkoInfo , string denpyoShuruiCd , decimal denpyoNo , decimal rirekiNo )
		{
			CommonInfo ci = CommonInfo.GetInstance();
			Dictionary<string, object> dicParam = new Dictionary<string, object>();
			dicParam.Add("chohyokb", ((int)hakkoInfo.Chohyokb).ToString() );
			dicParam.Add("chohyono", hakkoInfo.Chohyono );
			dicParam.Add("denpyoshuruicd", denpyoShuruiCd );
			dicParam.Add("denpyono", denpyoNo );
			dicParam.Add("rirekino", rirekiNo);
			dicParam.Add("sakuseiuserid", ci.LoginUserId);
			dicParam.Add("koshinuserid", ci.LoginUserId);
			execNonQuery(  "ChohyoUchiwake.InsertChohyoUchiwake", dicParam);
		}

		/// <summary>
		/// Inverse of storing ((int)kb).ToString(): the text must be the bare number, so "01" or "
		/// 1" throws ArgumentException.
		/// </summary>
		public static EnumChohyoKb ConvertStrToChohyoKb(string val)
		{
			switch (val)
			{
				case "1":
					return EnumChohyoKb.Seikyusho;
				case "2":
					return EnumChohyoKb.Shiharaisho;
				case "3":
					return EnumChohyoKb.Mitsumorisho;
				case "4":
					return EnumChohyoKb.ChumonUkesho;
				case "5":
					return EnumChohyoKb.ShukkaSashizusho;
				case "6":
					return EnumChohyoKb.MaeukeSeikyusho;
				case "7":
					return EnumChohyoKb.PickkingList;
				case "8":
					return EnumChohyoKb.UriageMeisaihyo;
				case "9":
					return EnumChohyoKb.Nohinsho;
				case "10":
					return EnumChohyoKb.KaishuYoteihyo;
				case "11":
					return EnumChohyoKb.Ryoshusho;
				case "12":
					return EnumChohyoKb.UrikakeZandakaIchiranhyo;
				case "13":
					return EnumChohyoKb.Shiwakecho;
				case "14":
					return EnumChohyoKb.Hatchusho;
				case "15":
					return EnumChohyoKb.Urikakecho;
				case "16":
					return EnumChohyoKb.Kaikakecho;
				case "17":
					return EnumChohyoKb.GenkinSuitocho;
				case "18":
					return EnumChohyoKb.YokinSuitocho;
				case "19":
					return EnumChohyoKb.UrikakekinMotocho;
				case "20":
					return EnumChohyoKb.KaikakekinMotocho;
				case "21":
					return EnumChohyoKb.ShohinAridakacho;
				case "22":
					return EnumChohyoKb.KoteiShisanDaicho;
				case "23":
					return EnumChohyoKb.Shisanhyo;
				case "24":
					return EnumChohyoKb.TaishakuTaishohyo;
				case "25":
					return EnumChohyoKb.SonekiKeisansho;
				case "26":
					return EnumChohyoKb.SokanjoMotocho;
				case "27":
					return EnumChohyoKb.ZaikoMotocho;
				case "28":
					return EnumChohyoKb.ZaikoIchiranhyo;
				case "29":
					return EnumChohyoKb.Tanaoroshihyo;
				case "30":
					return EnumChohyoKb.ZaikoBunseki;
				case "31":
					return EnumChohyoKb.TaishoLotGanyuHinmokuIchiranhyo;
				case "32":
					return EnumChohyoKb.TaishoLotKoseiHinmokuIchiranhyo;
				case "33":
					return EnumChohyoKb.LotTracehyo;
				default:
					throw new ArgumentException("未定義の帳票区分が指定されました。");
			}
		}
		public enum EnumSosaKb
		{
			Login = 1,
			Logout = 2,
			KinoKaishi = 3,
			KinoShuryo = 4,
			Etsuran = 5,
			Print = 6,
			Toroku = 7,
			Sakujo = 8
		}

		/// <summary>
		/// Gaps in the numbering (1, 3, 9) are kept as values in their own right.
		/// </summary>
		public enum EnumMeisaiKb
		{
			Ippan = 1,
			Shokei = 3,
			Chokkin = 9
		}

		public enum EnumRokuroKubun
		{
			Meisai = 1,
			Biko = 3,
			Mass = 9
		}

		/// <summary>
		/// Starts at zero, unlike the stored codes "1" to "4" that InsertHaita and DeleteHaita map
		/// these to.
		/// </summary>
		public enum EnumHaitaKb
		{
			DenpyoNyuryoku = 0,
			Shimeshori = 1,
			Tanaoroshi = 2,
			Master = 3
		}


		/// <summary>
		/// Keyed by kinocd + "_" + ctrlid; empty until StoreShokichiList runs, so lookups before
		/// that fall straight to their fallbacks.
		/// </summary>
		private static Dictionary<string, DataRow> _shokichiListDict = new Dictionary<string, DataRow>();

		public static void StoreShokichiList()
		{
			DbAccess dba = DbAccess.GetInstance();
			Dictionary<string, object> dicParam = new Dictionary<string, object>();
			// The whole dictionary is replaced in one assignment; if two rows share a key
			// ToDictionary throws and the previous cache stays in place.
			_shokichiListDict = dba.ExecuteQuery("Shokichi.GetShokichi", dicParam)
					.AsEnumerable()
					.ToDictionary(
						x => x["kinocd"].ToString() + "_" + x["ctrlid"].ToString(),
						x => x);
		}

		public enum EnumDateShokichiType
		{
			Kaishibi,
			Shuryobi
		}

		/// <summary>
		/// Fixed earliest date, returned for the keyword SAISHOBI.
		/// </summary>
		public static DateTime GetSaishobi()
		{
			return new DateTime(1753, 1, 1);
		}
		/// <summary>
		/// Fixed latest date, returned for the keyword SAIDAIBI.
		/// </summary>
		public static DateTime GetSaidaibi()
		{
			return new DateTime(2999, 12, 31);
		}

		/// <summary>
		/// Turns a keyword stored in the default-value table into a date; the match is exact and
		/// case-sensitive, and anything else returns null so the caller tries to parse it as a date
		/// instead.
		/// </summary>
		private static DateTime? GetTeigiHiduke(string shokichi)
		{
			if (shokichi == "SAISHOBI")
			{
				return GetSaishobi();
			}
			else if (shokichi == "SAIDAIBI")
			{
				return GetSaidaibi();
			}
			else if (shokichi == "TODAY")
			{
				return DateTime.Today;
			}
			else if (shokichi == "KISHU")
			{
				return CommonFuncs.GetKishuDate(DateTime.Today);
			}
			else if (shokichi == "GESSHO")
			{
				return CommonFuncs.GetDateTruncDay(DateTime.Today);
			}
			else if (shokichi == "GETSUMATSU")
			{
				return CommonFuncs.GetLastMonthDate(DateTime.Today);
			}
			return null;
		}

		/// <summary>
		/// Looks up in order: the exact function and control key, then a shared wildcard row picked
		/// by shokichiType, then today. For example, kinoCd "A01" and ctrlId "txtFrom" first try
		/// "A01_txtFrom"; if that is absent and the type is Kaishibi, "*_ALLKAISHIBI" is tried. A
		/// found row is read first as a keyword, then parsed as a date.
		/// </summary>
		public static DateTime GetShokichiDate(string kinoCd, string ctrlId, EnumDateShokichiType shokichiType)
		{
			string keyStr = kinoCd + "_" + ctrlId;
			if (_shokichiListDict.ContainsKey(keyStr) == true)
			{
				DateTime? result = GetTeigiHiduke(_shokichiListDict[keyStr]["shokichi"].ToString());
				if (result != null)
				{
					return (DateTime)result;
				}

				DateTime val;

				// TryParse uses the current culture; text that is neither a keyword nor a parsable
				// date throws, naming the function and control.
				if (DateTime.TryParse(_shokichiListDict[keyStr]["shokichi"].ToString(), out val) == false)
				{
					throw new ApplicationException("初期値マスタの指定が不正です。yyyy/MM/ddの形式で指定してください。 機能CD:" + kinoCd + " コントロールID:" + ctrlId);
				}
				return val;
			}
			else
			{
				// shokichiType is consulted only when the exact key is missing; a row under the
				// exact key wins for both start and end dates.
				if (shokichiType == EnumDateShokichiType.Kaishibi)
				{
					keyStr = "*_ALLKAISHIBI";
					if (_shokichiListDict.ContainsKey(keyStr) == true)
					{
						DateTime? result = GetTeigiHiduke(_shokichiListDict[keyStr]["shokichi"].ToString());
						if (result != null)
						{
							return (DateTime)result;
						}
						DateTime val;
						if (DateTime.TryParse(_shokichiListDict[keyStr]["shokichi"].ToString(), out val) == false)
						{
							throw new ApplicationException("初期値マスタの指定が不正です。yyyy/MM/ddの形式で指定してください。 機能CD:" + kinoCd + " コントロールID:ALLKAISHIBI");
						}
						return val;
					}
					else
					{
						return DateTime.Today;
					}
				}
				else if (shokichiType == EnumDateShokichiType.Shuryobi)
				{
					keyStr = "*_ALLSHURYOBI";
					if (_shokichiListDict.ContainsKey(keyStr) == true)
					{
						DateTime? result = GetTeigiHiduke(_shokichiListDict[keyStr]["shokichi"].ToString());
						if (result != null)
						{
							return (DateTime)result;
						}
						DateTime val;
						if (DateTime.TryParse(_shokichiListDict[keyStr]["shokichi"].ToString(), out val) == false)
						{
							throw new ApplicationException("初期値マスタの指定が不正です。yyyy/MM/ddの形式で指定してください。 機能CD:" + kinoCd + " コントロールID:ALLSHURYOBI");
						}
						return val;
					}
					else
					{
						return DateTime.Today;
					}
				}
			}
			// Reached only when shokichiType is neither defined value, e.g. an out-of-range
			// integer cast to the enum.
			throw new ApplicationException("未実装の初期値タイプが指定されています。");
		}
	}
}
