/*
 * Overrides MasterModelTokuisaki to supply this screen's own header panel, title, function code
 * and search parameters. InitHeader runs the base setup and then blanks the three approval and
 * state boxes. GetParam validates the header and turns its text boxes into a parameter dictionary.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace CALLEMEX
{
    /// <summary>
    /// 得意先マスタ(テンプレート)
    /// </summary>
    public class MasterModelTokuisakiTemplate : MasterModelTokuisaki
    {
        /// <summary>ヘッダ部のコントロール</summary>
        private HeaderMstTokuisakiTemplate _header = new HeaderMstTokuisakiTemplate();

        public override string GetKinoCd()
        {
            return "X000000001";
        }

        public override string Title
        {
            get { return "得意先マスタテンプレート"; }
        }

        public override UserControl GetMasterHeaderLayout()
        {
            return _header;
        }

        /// <summary>
        /// ヘッダの初期化。承認欄は表示のみで空欄から始める
        /// </summary>
        public override void InitHeader()
        {
            base.InitHeader();
            _header.textBoxShoninNichiji.Text = string.Empty;
            _header.textBoxShoninshamei.Text = string.Empty;
            _header.textBoxJotai.Text = string.Empty;
        }

        /// <summary>
        /// 抽出条件をディクショナリに変換する
        /// </summary>
        protected override Dictionary<string, object> GetParam()
        {
            // Focusing the header and validating its children runs the child controls' validation
            // handlers before their Text is read.
            _header.Focus();
            _header.ValidateChildren();

            // Each entered text is wrapped in % on both sides, so an empty box gives "%%".
            // haishifg is fixed at 1, and the phone-number pattern is a bare "%" with no input box
            // behind it.
            return new Dictionary<string, object>()
            {
                { "haishifg", 1 },
                { "tokuisakicd", "%" + _header.textBoxTokuisakiCd.Text + "%" },
                { "tokuisakimei", "%" + _header.textBoxTokuisakimei.Text + "%" },
                { "tokuisakidenwabango", "%" },
                { "tokuisakiatena", "%" + _header.textBoxTokuisakiAtena.Text + "%" },
                { "tokuisakikanamei", "%" + _header.textBoxTokuisakiKana.Text + "%" },
            };
        }
    }
}
