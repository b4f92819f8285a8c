/*
 * Supplies the sales-slip specifics that the inherited NyuryokuModelJuchu entry logic asks for
 * through overrides: the function code, title, slip type code, SQL area, table and field names,
 * search dialog, report type, header bindings, total boxes, detail columns and check model. The
 * single _header control is both the layout returned for display and the source of every binding,
 * so bound values and shown controls are the same objects.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 売上入力モデルクラス
    /// </summary>
    public class NyuryokuModelUriage : NyuryokuModelJuchu
    {
        /// <summary>
        /// 伝票種類CD
        /// </summary>
        public const string DenpyoShuruiCd = "URIAGE";

        //ヘッダ部Control
        private HeaderNyuryokuUriage _header = new HeaderNyuryokuUriage();

        public override string GetKinoCd()
        {
            return "E000000001";
        }

        public override string Title => "売上入力";

        protected override string GetDenpyoShuruiCd()
        {
            return DenpyoShuruiCd;
        }

        /// <summary>
        /// Both table names and the number and date field names are fixed to the sales tables;
        /// DenpyoNoField and DenpyobiField match the first two header bindings below.
        /// </summary>
        protected override string SqlArea => "Uriage";
        protected override string DenpyoMei => "売上";
        protected override string DenpyoNoField => "uriageno";
        protected override string DenpyobiField => "uriagebi";
        protected override string HeaderTableName => "dat_d_uriage";
        protected override string MeisaiTableName => "dat_m_uriage";
        /// <summary>
        /// Searching for a slip opens the main form's sales search dialog.
        /// </summary>
        protected override FormKensaku DenpyoKensakuDlg => CallemexMainDlg.DlgUriageKensaku;

        protected override CommonDbFunc.EnumChohyoKb GetChohyoKb()
        {
            return CommonDbFunc.EnumChohyoKb.Nohinsho;
        }

        /// <summary>
        /// Returns the same instance on every call, the one the bindings below read and write.
        /// </summary>
        public override UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        protected override IEnumerable<HeaderBind> GetHeaderBinds()
        {
            // Each binding pairs a column name with a header control and its value type; uriageno
            // and juchuno are read as decimal and the two dates as DateTime, and the last ten
            // entries pass an extra false.
            return new HeaderBind[]
            {
                new HeaderBind("uriageno", _header.textBoxUriageNo, typeof(decimal)),
                new HeaderBind("uriagebi", _header.dateTimePickerUriagebi, typeof(DateTime)),
                new HeaderBind("tokuisakicd", _header.textBoxTokuisakiCd, typeof(string)),
                new HeaderBind("tokuisakimei", _header.textBoxTokuisakiAtena, typeof(string)),
                new HeaderBind("torihikisakicd", _header.textBoxTorihikisakiCd, typeof(string)),
                new HeaderBind("tankarankcd", _header.textBoxTankaRankCd, typeof(string)),
                new HeaderBind("projectcd", _header.textBoxProjectCd, typeof(string)),
                new HeaderBind("seikyubi", _header.dateTimePickerSeikyubi, typeof(DateTime)),
                new HeaderBind("juchuno", _header.textBoxJuchuNo, typeof(decimal)),
                new HeaderBind("biko", _header.textBoxBiko, typeof(string)),
                new HeaderBind("shanaibiko", _header.textBoxShanaiBiko, typeof(string)),
                new HeaderBind("tantoshaid", _header.textBoxtantoshaid, typeof(string)),
                new HeaderBind("bushocd", _header.textBoxBushoCd, typeof(string)),
                new HeaderBind("torihikisakimei", _header.textBoxTorihikisakimei, typeof(string), false),
                new HeaderBind("tankarankmei", _header.textBoxTankaRankmei, typeof(string), false),
                new HeaderBind("projectmei", _header.textBoxProjectMei, typeof(string), false),
                new HeaderBind("tantoshamei", _header.textBoxTantoshaMei, typeof(string), false),
                new HeaderBind("bushomei", _header.textBoxBushomei, typeof(string), false),
                new HeaderBind("shoninnichiji", _header.textBoxShoninNichiji, typeof(DateTime), false),
                new HeaderBind("shoninshamei", _header.textBoxShoninshamei, typeof(string), false),
                new HeaderBind("yosingendogaku", _header.textBoxYoshinGendogaku, typeof(decimal), false),
                new HeaderBind("yoshinzandaka", _header.textBoxYoshinZandaka, typeof(decimal), false),
                new HeaderBind("jotai", _header.textBoxJotai, typeof(string), false),
            };
        }

        protected override TextBox[] GetGokeiTextBoxes()
        {
            // The order is tax-excluded amount, consumption tax, then tax-included amount.
            return new TextBox[] { _header.textBoxZeinukiKingaku, _header.textBoxShohizeiKingaku, _header.textBoxZeikomiKingaku };
        }

        protected override IEnumerable<MeisaiColumn> GetMeisaiColumns()
        {
            // Names of the inherited detail columns that are kept; any base column not named here
            // is dropped.
            string[] cols = { "ColOyaMeisaiCd", "ColMeisaiCd", "ColMeisaiKb", "ColHinmokuCd", "ColHinmei", "ColKikaku", "ColKataban", "ColLotNo", "ColSuryo",
                "ColNisugata", "ColTani", "ColTanka", "ColKingaku", "ColKazeiKb", "ColShohizeiritsu", "ColShohizeigaku", "ColGenkaTanka", "ColShukkoSoko" };
            // Where keeps the base order, not the order of cols, and the four sales-only columns
            // are appended after them.
            return base.GetMeisaiColumns().Where(x => cols.Contains(x.ColName)).Concat(new MeisaiColumn[]
            {
                new MeisaiColumn("ColUriageKarikataKamokuCd", "売上借方科目", "uriagekarikatakamokucd"),
                new MeisaiColumn("ColUriageKashikataKamokuCd", "売上貸方科目", "uriagekashikatakamokucd"),
                new MeisaiColumn("ColBiko", "備考", "biko"),
                new MeisaiColumn("ColShanaiBiko", "社内備考", "shanaibiko"),
            });
        }

        protected override IDictionary<string, string> GetKbnColumns()
        {
            // Both columns named here are among the kept columns above.
            return new Dictionary<string, string> { { "ColMeisaiKb", "MEISAIKB" }, { "ColKazeiKb", "KAZEIKB" } };
        }

        public override IErrorCheck GetCheckModel()
        {
            // Validation goes through a sales-specific check model that receives this instance.
            return new CheckModelDenpyoUriage(this);
        }
    }
}
