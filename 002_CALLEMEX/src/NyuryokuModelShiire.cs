/*
 * Adapts the receiving-order input model to purchase slips by overriding its table names, field
 * names, supplier code and unit price fields, header control, bindings and check model. The
 * settlement combo box in the header is filled from the KESSAIKB category list before base header
 * initialization runs. The detail grid keeps a subset of the inherited columns and appends
 * purchase-specific account, remark and internal remark columns. Purchase slips expose no totals
 * text boxes and return an empty customer code.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 仕入入力モデルクラス
    /// </summary>
    public class NyuryokuModelShiire : NyuryokuModelJuchu
    {
        /// <summary>
        /// 伝票種類CD
        /// </summary>
        public const string DenpyoShuruiCd = "SHIIRE";

        //ヘッダ部Control
        private HeaderNyuryokuShiire _header = new HeaderNyuryokuShiire();

        public override string GetKinoCd()
        {
            return "D000000001";
        }

        public override string Title => "仕入入力";

        protected override string GetDenpyoShuruiCd()
        {
            return DenpyoShuruiCd;
        }

        protected override string SqlArea => "Shiire";
        protected override string DenpyoMei => "仕入";
        protected override string DenpyoNoField => "shiireno";
        protected override string DenpyobiField => "shiirebi";
        protected override string HeaderTableName => "dat_d_shiire";
        protected override string MeisaiTableName => "dat_m_shiire";
        /// <summary>
        /// The supplier code field takes the place of the counterparty code for purchases.
        /// </summary>
        protected override string AiteCdField => "shiiresakicd";
        protected override string TankaField => "shiiretanka";
        protected override FormKensaku DenpyoKensakuDlg => CallemexMainDlg.DlgShiireKensaku;

        public override UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        public override void InitHeader()
        {
            // Only after DataSource is set do ValueMember and DisplayMember name the code and
            // display columns of the category table.
            _header.comboBoxKessaiKb.DataSource = CommonDbFunc.GetKbnTyp("KESSAIKB");
            _header.comboBoxKessaiKb.ValueMember = "kbcd";
            _header.comboBoxKessaiKb.DisplayMember = "hyojimei";
            // Setting DataSource selects the first row, so this clears the selection and a new
            // slip starts with no settlement type chosen.
            _header.comboBoxKessaiKb.SelectedIndex = -1;
            // The combo box list is in place before the base setup runs.
            base.InitHeader();
        }

        protected override IEnumerable<HeaderBind> GetHeaderBinds()
        {
            return new HeaderBind[]
            {
                new HeaderBind("shiireno", _header.textBoxShiireNo, typeof(decimal)),
                new HeaderBind("shiirebi", _header.dateTimePickerShiirebi, typeof(DateTime)),
                new HeaderBind("shiiresakicd", _header.textBoxShiiresakiCd, typeof(string)),
                new HeaderBind("torihikisakicd", _header.textBoxTorihikisakiCd, typeof(string)),
                new HeaderBind("projectcd", _header.textBoxProjectCd, typeof(string)),
                new HeaderBind("kessaikb", _header.comboBoxKessaiKb, typeof(string)),
                new HeaderBind("shiharaiyoteibi", _header.dateTimePickerShiharaiYoteibi, typeof(DateTime)),
                new HeaderBind("shiharaishimeyoteibi", _header.dateTimePickerShiharaiShimeYoteibi, typeof(DateTime)),
                new HeaderBind("biko", _header.textBoxBiko, typeof(string)),
                new HeaderBind("shanaibiko", _header.textBoxShanaiBiko, typeof(string)),
                new HeaderBind("tantoshaid", _header.textBoxtantoshaid, typeof(string)),
                new HeaderBind("bushocd", _header.textBoxBushoCd, typeof(string)),
                new HeaderBind("shiiresakimei", _header.textBoxShiiresakimei, typeof(string), false),
                new HeaderBind("torihikisakimei", _header.textBoxTorihikisakimei, typeof(string), false),
                new HeaderBind("projectmei", _header.textBoxProjectMei, typeof(string), false),
                new HeaderBind("tantoshamei", _header.textBoxTantoshaMei, typeof(string), false),
                new HeaderBind("bushomei", _header.textBoxBushomei, typeof(string), false),
                new HeaderBind("shiharaishimebi", _header.textBoxShiharaiShimebi, typeof(string), false),
                new HeaderBind("shiharaino", _header.textBoxShiharaiNo, typeof(string), false),
                new HeaderBind("shoninnichiji", _header.textBoxShoninNichiji, typeof(DateTime), false),
                new HeaderBind("shoninshamei", _header.textBoxShoninshamei, typeof(string), false),
                new HeaderBind("jotai", _header.textBoxJotai, typeof(string), false),
            };
        }

        protected override TextBox[] GetGokeiTextBoxes()
        {
            // An empty array, not null, is returned, so the purchase header has no total boxes.
            return new TextBox[0];
        }

        protected override IEnumerable<MeisaiColumn> GetMeisaiColumns()
        {
            // ColBiko and ColShanaiBiko are left out of this filter, so the inherited versions are
            // dropped and do not appear twice.
            string[] cols = { "ColOyaMeisaiCd", "ColMeisaiCd", "ColMeisaiKb", "ColHinmokuCd", "ColHinmei", "ColKikaku", "ColKataban", "ColLotNo", "ColSuryo",
                "ColNisugata", "ColTani", "ColTanka", "ColKingaku", "ColKazeiKb", "ColShohizeiritsu", "ColShohizeigaku", "ColNyukoSoko" };
            // The filtered inherited columns come first in their inherited order, followed by the
            // four new columns in the order given, so remarks sit after the account columns. For
            // example, ColNyukoSoko appears before ColShiireKarikataKamokuCd.
            return base.GetMeisaiColumns().Where(x => cols.Contains(x.ColName)).Concat(new MeisaiColumn[]
            {
                new MeisaiColumn("ColShiireKarikataKamokuCd", "仕入借方科目", "shiirekarikatakamokucd"),
                new MeisaiColumn("ColShiireKashikataKamokuCd", "仕入貸方科目", "shiirekashikatakamokucd"),
                new MeisaiColumn("ColBiko", "備考", "biko"),
                new MeisaiColumn("ColShanaiBiko", "社内備考", "shanaibiko"),
            });
        }

        protected override IDictionary<string, string> GetKbnColumns()
        {
            // Maps the detail kind and taxation kind columns to their category type codes.
            return new Dictionary<string, string> { { "ColMeisaiKb", "MEISAIKB" }, { "ColKazeiKb", "KAZEIKB" } };
        }

        public override string GetTokuisakiCd()
        {
            // The purchase header binds no customer code column, so an empty string is returned.
            return string.Empty;
        }

        public override IErrorCheck GetCheckModel()
        {
            return new CheckModelDenpyoShiire(this);
        }
    }
}
