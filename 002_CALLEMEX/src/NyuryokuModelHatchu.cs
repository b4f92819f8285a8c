/*
 * Specialises the NyuryokuModelJuchu entry model for the Hatchu screen. It mostly overrides the
 * virtual definitions the base reads: SQL area, table and field names, header bindings, grid
 * columns, kbn columns and the print kind. The shared menu, grid, load and save logic then runs
 * unchanged against these values. InitHeader fills two combo boxes before handing over to the base
 * setup. A static helper reads one row from the shiiresaki master.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 発注入力モデルクラス
    /// </summary>
    public class NyuryokuModelHatchu : NyuryokuModelJuchu
    {
        /// <summary>
        /// 伝票種類CD
        /// </summary>
        public const string DenpyoShuruiCd = "HATCHU";

        //ヘッダ部Control
        private HeaderNyuryokuHatchu _header = new HeaderNyuryokuHatchu();

        public override string GetKinoCd()
        {
            return "C000000001";
        }

        public override string Title => "発注入力";

        protected override string GetDenpyoShuruiCd()
        {
            return DenpyoShuruiCd;
        }

        /// <summary>
        /// These values steer the shared base logic. Named SQL comes from the Hatchu area, and the
        /// saved tables, number field and date field are the hatchu ones. AiteCdField set to
        /// shiiresakicd makes GetIdoDenpyo pick the Shiiresaki query variant, and
        /// SetCodeHokanHinmoku takes the item's shiiretanka as the line price.
        /// </summary>
        protected override string SqlArea => "Hatchu";
        protected override string DenpyoMei => "発注";
        protected override string DenpyoNoField => "hatchuno";
        protected override string DenpyobiField => "hatchubi";
        protected override string HeaderTableName => "dat_d_hatchu";
        protected override string MeisaiTableName => "dat_m_hatchu";
        protected override string AiteCdField => "shiiresakicd";
        protected override string TankaField => "shiiretanka";
        /// <summary>
        /// The shared record-search dialog is swapped for the Hatchu one. LoadDenpyo and FormClosed
        /// both reach it through this property.
        /// </summary>
        protected override FormKensaku DenpyoKensakuDlg => CallemexMainDlg.DlgHatchuKensaku;

        protected override CommonDbFunc.EnumChohyoKb GetChohyoKb()
        {
            return CommonDbFunc.EnumChohyoKb.Hatchusho;
        }

        public override UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public override void InitHeader()
        {
            // The combo lists are loaded before base.InitHeader so that they already hold their
            // items when the base clears the header through ClearHeader.
            SetKbnComboBox(_header.comboBoxHatchuShubetsu, "HATCHUSHUBETSUKB");
            SetKbnComboBox(_header.comboBoxKessaiKb, "KESSAIKB");
            base.InitHeader();
        }

        /// <summary>
        /// 区分をコンボボックスにセット
        /// </summary>
        private static void SetKbnComboBox(ComboBox cmb, string kbType)
        {
            // The combo's value is the kbcd code and its shown text is hyojimei. GetControlValue
            // reads SelectedValue, so the kbcd code is what gets saved. SelectedIndex -1 leaves
            // the box empty instead of showing the first entry.
            cmb.DataSource = CommonDbFunc.GetKbnTyp(kbType);
            cmb.ValueMember = "kbcd";
            cmb.DisplayMember = "hyojimei";
            cmb.SelectedIndex = -1;
        }

        protected override IEnumerable<HeaderBind> GetHeaderBinds()
        {
            // The last eight binds pass save=false, so GetHeaderData leaves them out of the saved
            // row while SetHeaderValues still fills them. There is no tokuisakicd bind, so
            // InitHeader attaches the shiiresaki search handlers and no tokuisaki ones. kessaikb
            // is a saved combo that ShiiresakiKensakuCallback can fill.
            return new HeaderBind[]
            {
                new HeaderBind("hatchuno", _header.textBoxHatchuNo, typeof(decimal)),
                new HeaderBind("hatchubi", _header.dateTimePickerHatchubi, typeof(DateTime)),
                new HeaderBind("shiiresakicd", _header.textBoxShiiresakiCd, typeof(string)),
                new HeaderBind("torihikisakicd", _header.textBoxTorihikisakiCd, typeof(string)),
                new HeaderBind("projectcd", _header.textBoxProjectCd, typeof(string)),
                new HeaderBind("noki", _header.dateTimePickerNoki, typeof(DateTime)),
                new HeaderBind("hatchushubetsukb", _header.comboBoxHatchuShubetsu, typeof(string)),
                new HeaderBind("kessaikb", _header.comboBoxKessaiKb, typeof(string)),
                new HeaderBind("juchuno", _header.textBoxJuchuNo, typeof(decimal)),
                new HeaderBind("biko", _header.textBoxBiko, typeof(string)),
                new HeaderBind("shanaibiko", _header.textBoxShanaiBiko, typeof(string)),
                new HeaderBind("tantoshaid", _header.textBoxtantoshaid, typeof(string)),
                new HeaderBind("bushocd", _header.textBoxBushoCd, typeof(string)),
                new HeaderBind("shiiresakimei", _header.textBoxShiiresakimei, typeof(string), false),
                new HeaderBind("torihikisakimei", _header.textBoxTorihikisakimei, typeof(string), false),
                new HeaderBind("projectmei", _header.textBoxProjectMei, typeof(string), false),
                new HeaderBind("tantoshamei", _header.textBoxTantoshaMei, typeof(string), false),
                new HeaderBind("bushomei", _header.textBoxBushomei, typeof(string), false),
                new HeaderBind("shoninnichiji", _header.textBoxShoninNichiji, typeof(DateTime), false),
                new HeaderBind("shoninshamei", _header.textBoxShoninshamei, typeof(string), false),
                new HeaderBind("jotai", _header.textBoxJotai, typeof(string), false),
            };
        }

        protected override TextBox[] GetGokeiTextBoxes()
        {
            // CalcKingaku writes the taxless, tax and tax-included totals into these three boxes
            // in this order.
            return new TextBox[] { _header.textBoxZeinukiKingaku, _header.textBoxShohizeiKingaku, _header.textBoxZeikomiKingaku };
        }

        protected override IEnumerable<MeisaiColumn> GetMeisaiColumns()
        {
            // The base definitions are filtered by column name and keep their base order. Lot,
            // shukko soko, genka tanka, haisosaki and the three jotai columns are dropped. Their
            // grid columns, saved fields and F3 searches therefore do not exist on this screen.
            string[] cols = { "ColOyaMeisaiCd", "ColMeisaiCd", "ColMeisaiKb", "ColHinmokuCd", "ColHinmei", "ColKikaku", "ColKataban", "ColSuryo", "ColNisugata",
                "ColTani", "ColTanka", "ColKingaku", "ColKazeiKb", "ColShohizeiritsu", "ColShohizeigaku", "ColNokibi", "ColNyukoSoko", "ColBiko", "ColShanaiBiko" };
            return base.GetMeisaiColumns().Where(x => cols.Contains(x.ColName));
        }

        protected override IDictionary<string, string> GetKbnColumns()
        {
            // With the jotai columns gone, only the line kind and tax type are shown through kbn
            // names, and InitMeisai preloads just these two kbn types.
            return new Dictionary<string, string> { { "ColMeisaiKb", "MEISAIKB" }, { "ColKazeiKb", "KAZEIKB" } };
        }

        /// <summary>
        /// 仕入先マスタの情報を取得します (該当なしの場合は全項目nullの行)
        /// </summary>
        public static DataRow GetShiiresakiInfoByCd(string shiiresakiCd)
        {
            Dictionary<string, object> bindParams = new Dictionary<string, object>();
            bindParams.Add("shiiresakicd", shiiresakiCd);
            DataTable dt = DbAccess.GetInstance().ExecuteQuery("ShiiresakiMaster.GetShiiresakiInfo", bindParams);
            // The first match is returned. When nothing matches, NewRow gives a detached empty row
            // with the query's columns, so callers can index its columns without a row-count
            // check.
            return dt.Rows.Count > 0 ? dt.Rows[0] : dt.NewRow();
        }

        public override string GetTokuisakiCd()
        {
            // This header has no tokuisaki field, so an empty code is returned.
            // GetHeaderValue("tokuisakicd") is also empty here, so SetCodeHokan passes no
            // tokuisaki row.
            return string.Empty;
        }

        public override IErrorCheck GetCheckModel()
        {
            // The check screen receives this model, so its checks can read the Hatchu overrides.
            return new CheckModelDenpyoHatchu(this);
        }
    }
}
