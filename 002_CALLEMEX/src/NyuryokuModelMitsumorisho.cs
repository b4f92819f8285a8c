/*
 * Adapts the receiving-order input model to quotations by overriding its table names, field names,
 * header control, header-to-column bindings, detail grid columns and check model with quotation
 * values. It also turns on a menu command that copies a loaded, unedited quotation into a new
 * order input form. One header control instance belongs to each model, and both the bindings and
 * the totals boxes take their controls from that instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 見積書入力モデルクラス
    /// </summary>
    public class NyuryokuModelMitsumorisho : NyuryokuModelJuchu
    {
        /// <summary>
        /// 伝票種類CD
        /// </summary>
        public const string DenpyoShuruiCd = "MITSUMORI";

        //ヘッダ部Control
        private HeaderNyuryokuMitsumorisho _header = new HeaderNyuryokuMitsumorisho();

        public override string GetKinoCd()
        {
            return "A000000001";
        }

        public override string Title => "見積書入力";

        protected override string GetDenpyoShuruiCd()
        {
            return DenpyoShuruiCd;
        }

        protected override string SqlArea => "Mitsumori";
        protected override string DenpyoMei => "見積";
        protected override string DenpyoNoField => "mitsumorino";
        protected override string DenpyobiField => "mitsumoribi";
        protected override string HeaderTableName => "dat_d_mitsumori";
        protected override string MeisaiTableName => "dat_m_mitsumori";
        /// <summary>
        /// The main dialog is read on each access, so CallemexMainDlg must be set before this
        /// property is used.
        /// </summary>
        protected override FormKensaku DenpyoKensakuDlg => CallemexMainDlg.DlgMitsumoriKensaku;

        protected override CommonDbFunc.EnumChohyoKb GetChohyoKb()
        {
            return CommonDbFunc.EnumChohyoKb.Mitsumorisho;
        }

        public override UserControl GetDenpyoHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// Each entry pairs a header column name with a header control and the value type for that
        /// column. The entries from juchuno onward pass false as a fourth argument; they are names
        /// shown next to codes, the linked order number, and approval and status fields.
        /// </summary>
        protected override IEnumerable<HeaderBind> GetHeaderBinds()
        {
            return new HeaderBind[]
            {
                new HeaderBind("mitsumorino", _header.textBoxMitsumoriNo, typeof(decimal)),
                new HeaderBind("mitsumoribi", _header.dateTimePickerMitsumoribi, typeof(DateTime)),
                new HeaderBind("tokuisakicd", _header.textBoxTokuisakiCd, typeof(string)),
                new HeaderBind("tokuisakimei", _header.textBoxTokuisakiAtena, typeof(string)),
                new HeaderBind("torihikisakicd", _header.textBoxTorihikisakiCd, typeof(string)),
                new HeaderBind("tankarankcd", _header.textBoxTankaRankCd, typeof(string)),
                new HeaderBind("projectcd", _header.textBoxProjectCd, typeof(string)),
                new HeaderBind("mitsumorikenmei", _header.textBoxMitsumoriKenmei, typeof(string)),
                new HeaderBind("nohinbi", _header.textBoxNohinbi, typeof(string)),
                new HeaderBind("yukokigen", _header.textBoxYukoKigen, typeof(string)),
                new HeaderBind("shiharaijoken", _header.textBoxShiharaiJoken, typeof(string)),
                new HeaderBind("biko", _header.textBoxBiko, typeof(string)),
                new HeaderBind("shanaibiko", _header.textBoxShanaiBiko, typeof(string)),
                new HeaderBind("tantoshaid", _header.textBoxtantoshaid, typeof(string)),
                new HeaderBind("bushocd", _header.textBoxBushoCd, typeof(string)),
                new HeaderBind("juchuno", _header.textBoxJuchuNo, typeof(string), false),
                new HeaderBind("torihikisakimei", _header.textBoxTorihikisakimei, typeof(string), false),
                new HeaderBind("tankarankmei", _header.textBoxTankaRankmei, typeof(string), false),
                new HeaderBind("projectmei", _header.textBoxProjectMei, typeof(string), false),
                new HeaderBind("tantoshamei", _header.textBoxTantoshaMei, typeof(string), false),
                new HeaderBind("bushomei", _header.textBoxBushomei, typeof(string), false),
                new HeaderBind("shoninnichiji", _header.textBoxShoninNichiji, typeof(DateTime), false),
                new HeaderBind("shoninshamei", _header.textBoxShoninshamei, typeof(string), false),
                new HeaderBind("jotai", _header.textBoxJotai, typeof(string), false),
            };
        }

        /// <summary>
        /// Pre-tax, tax and tax-included amounts are returned in that order.
        /// </summary>
        protected override TextBox[] GetGokeiTextBoxes()
        {
            return new TextBox[] { _header.textBoxZeinukiKingaku, _header.textBoxShohizeiKingaku, _header.textBoxZeikomiKingaku };
        }

        protected override IEnumerable<MeisaiColumn> GetMeisaiColumns()
        {
            // AiteCdField and TankaField are not overridden here, so quotations keep the inherited
            // values, unlike the purchase model.
            string[] cols = { "ColOyaMeisaiCd", "ColMeisaiCd", "ColMeisaiKb", "ColHinmokuCd", "ColHinmei", "ColKikaku", "ColKataban", "ColSuryo", "ColNisugata",
                "ColTani", "ColTanka", "ColKingaku", "ColKazeiKb", "ColShohizeiritsu", "ColShohizeigaku", "ColGenkaTanka", "ColBiko", "ColShanaiBiko" };
            // Where keeps the order of the inherited column list, not the order of this array, and
            // names absent from the inherited list simply yield no column.
            return base.GetMeisaiColumns().Where(x => cols.Contains(x.ColName));
        }

        protected override IDictionary<string, string> GetKbnColumns()
        {
            // Maps grid column names to the category type codes used for their value lists.
            return new Dictionary<string, string> { { "ColMeisaiKb", "MEISAIKB" }, { "ColKazeiKb", "KAZEIKB" } };
        }

        public override IErrorCheck GetCheckModel()
        {
            return new CheckModelDenpyoMitsumori(this);
        }

        /// <summary>
        /// 見積書入力では受注伝票への転記メニューを使う
        /// </summary>
        public override void InitHeader()
        {
            // The base header setup runs first, then the transfer menu item is shown and hooked to
            // this model.
            base.InitHeader();
            FormDenpyoNyuryoku dlgNyuryoku = GetDenpyoNyuryokuDlg();
            dlgNyuryoku.ToolStripMenuItemJuchuTenki.Visible = true;
            dlgNyuryoku.ToolStripMenuItemJuchuTenki.Click += ToolStripMenuItemJuchuTenki_Click;
        }

        /// <summary>
        /// 受注伝票へ転記 (読込み済みの見積から受注入力画面を開く)
        /// </summary>
        private void ToolStripMenuItemJuchuTenki_Click(object sender, EventArgs e)
        {
            // Both tables are set only once a slip has been loaded, so a new, unsaved quotation
            // cannot be transferred.
            if (_loadDenpyoDt == null || _loadMeisaiDt == null)
            {
                MessageBox.Show("伝票を呼出し後に再度実行してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            string henkoChk;
            // The current header and detail values are compared with the loaded ones; any
            // difference blocks the transfer, because only the loaded tables are passed on and
            // unsaved edits would be lost.
            if (IsHenko(GetHeaderData(), GetMeisaiData(), out henkoChk))
            {
                MessageBox.Show("伝票が変更されています。保存後または再度呼出し後に再度実行してください。", Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
                return;
            }
            try
            {
                // A fresh order model gets this model's main dialog so that it can reach the
                // shared search dialogs and documents.
                NyuryokuModelJuchu juchu = new NyuryokuModelJuchu() { CallemexMainDlg = this.CallemexMainDlg };
                CallemexMainDlg.AddDocument(new FormDenpyoNyuryoku(juchu));
                // The model is attached to a new input form, added as a document, and only then
                // given the loaded quotation tables.
                juchu.TenkiDenpyo(_loadDenpyoDt, _loadMeisaiDt);
            }
            catch (Exception ex)
            {
                // Any failure while opening or filling the order form is shown with its message
                // and stack trace, and the quotation screen stays open.
                MessageBox.Show(ex.Message + "\r\n" + ex.StackTrace, Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
        }
    }
}
