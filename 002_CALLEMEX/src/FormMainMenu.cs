/*
 * Shows the menu master as a lazily filled tree in a dockable panel and opens the screen that a
 * chosen menu item names. On load the menu rows are queried with the current kengengrp value, the
 * first row becomes the root, and only its direct children are added. Each time a node is about to
 * expand, the whole menu is queried again and the children of that node's children are added, so
 * the tree stays one level ahead of what is visible. Rows are linked by oyamenucd pointing at a
 * parent's menucd, and each node keeps its DataRow in Tag. Enter or a double-click passes that row
 * to StartKino, which maps kinocd to a form and model and hands the form to the main form's
 * AddDocument, so CallemexMainDlg must be set before the user can launch anything.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Data;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    public partial class FormMainMenu : DockContent
    {
        /// <summary>
        /// DPI scaling is chosen before InitializeComponent builds the tree, so the designer's
        /// sizes, laid out against 96 DPI dimensions, are scaled to the screen's DPI.
        /// </summary>
        public FormMainMenu()
        {
            this.AutoScaleMode = AutoScaleMode.Dpi;
            InitializeComponent();
        }
        /// <summary>親メニューフォーム</summary>
        public FormCallemexMain CallemexMainDlg { get; set; }
        /// <summary>
        /// ロード時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMainMenu_Load(object sender, EventArgs e)
        {
            // メニュー一覧を表示する
            RefreshTreeView();
        }

        /// <summary>
        /// TreeViewの表示内容を更新する
        /// </summary>
        private void RefreshTreeView()
        {
            // Clearing first means a second call rebuilds the tree instead of appending another
            // root beside the old one.
            treeViewMain.Nodes.Clear();
            DataTable dt = GetMenuMaster();
            // An empty result leaves the tree empty after the error message; the early return is
            // what keeps row 0 from being read on a table with no rows.
            if (dt.Rows.Count <= 0) {
                MessageBox.Show("メニューマスタが未設定です。", this.Text, MessageBoxButtons.OK, MessageBoxIcon.Error);
                return;
            }
            // The first row returned is taken as the root; its menumei must be a string, since a
            // DBNull value would make the cast throw InvalidCastException.
            TreeNodeEx rootNode = new TreeNodeEx((string)dt.Rows[0]["menumei"]);
            rootNode.Tag = dt.Rows[0];

            // The root's children are loaded right below, so the flag marks it as filled;
            // ExpandNode never revisits the root anyway, because it only looks at children of the
            // expanding node.
            rootNode.SubFoldersAdded = true;
            treeViewMain.Nodes.Add(rootNode);
            // Only the root's direct children are added now; their own children wait for the first
            // BeforeExpand on the root. For example, with root R, child A and grandchild A1, the
            // tree starts as R with A, and expanding R loads A1 under A, which gives A its expand
            // button.
            AddChildNode(rootNode, dt);
        }

        /// <summary>
        /// メニューマスタを取得する
        /// </summary>
        /// <returns></returns>
        private DataTable GetMenuMaster()
        {
            // The query is named rather than written here; the only parameter passed is kengengrp,
            // taken from CommonInfo's KengenGrp, so the rows returned depend on how that query
            // uses the value.
            DbAccess dba = DbAccess.GetInstance();
            Dictionary<string, object> prm = new Dictionary<string, object>();
            CommonInfo ci = CommonInfo.GetInstance();
            prm.Add("kengengrp", ci.KengenGrp);

            // The result is not kept by this form: load and every expansion call this method
            // again, so each expansion filters the rows as they stand at that moment.
            DataTable dt = dba.ExecuteQuery("MenuMaster.GetMenu", prm);
            return dt;
        }

        /// <summary>
        /// クローズ時
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void FormMainMenu_FormClosing(object sender, FormClosingEventArgs e)
        {
        }
        /// <summary>
        /// フォルダーを展開する直前に発生するイベント
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void treeViewMain_BeforeExpand(object sender, TreeViewCancelEventArgs e)
        {
            // Every node in the tree is created as TreeNodeEx, so the cast holds; the menu is read
            // again here instead of being reused from load, which costs one query per expansion.
            DataTable dt = this.GetMenuMaster();
            ExpandNode((TreeNodeEx)e.Node, dt);
        }
        /// <summary>
        /// ノード配下のフォルダをスキャンする
        /// (データを再取得しているので時間がかかる)
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="menuDt"></param>
        private void ExpandNode(TreeNodeEx parent, DataTable menuDt)
        {
            // 既に展開済みフォルダならスキャンしない
            // 配下スキャンフラグが有りならスキャンしない
            foreach (TreeNodeEx node in parent.Nodes) {
                // Nodes already filled are skipped, so expanding the same branch twice adds no
                // duplicate children; AddChildNode sets the flag even when no rows match, so leaf
                // rows are not searched again.
                if (!node.SubFoldersAdded) {
                    // Loading the grandchildren of the expanding node is what lets each child show
                    // an expand button only when it has entries below it.
                    AddChildNode(node, menuDt);
                }
            }
        }
        /// <summary>
        /// 子ノードフォルダを追加する
        /// </summary>
        /// <param name="parent"></param>
        /// <param name="menuDt"></param>
        private void AddChildNode(TreeNodeEx parent, DataTable menuDt)
        {
            // The parent's Tag row may come from an earlier query than menuDt; that still works
            // because GetChildMenu matches by code value, not by row identity.
            foreach (DataRow row in this.GetChildMenu((DataRow)parent.Tag, menuDt)) {
                TreeNodeEx newNode = new TreeNodeEx((string)row["menumei"]);
                newNode.Tag = row;
                // gaiyo may be DBNull, in which case the node simply has no tooltip; menumei is
                // cast directly and must be present on every child row.
                if (row["gaiyo"] != DBNull.Value) { newNode.ToolTipText = (string)row["gaiyo"]; }
                parent.Nodes.Add(newNode);
            }
            // Set after the loop so the node counts as filled whether zero or several rows
            // matched.
            parent.SubFoldersAdded = true;
        }
        /// <summary>
        /// 指定された親ノードに属する子ノードの情報を返す
        /// </summary>
        /// <param name="parentDr"></param>
        /// <param name="menuDt"></param>
        /// <returns></returns>
        private IEnumerable<DataRow> GetChildMenu(DataRow parentDr, DataTable menuDt)
        {
            // Each row's oyamenucd and the parent's menucd are cast to string, so a DBNull in
            // either makes enumeration throw InvalidCastException; string == compares by value.
            // The query is deferred and runs when AddChildNode enumerates it, scanning the whole
            // table once per parent. Example: a parent with menucd "M1" yields every row whose
            // oyamenucd is "M1", in table order.
            var Q = from x in menuDt.AsEnumerable() where (string)x["oyamenucd"] == (string)parentDr["menucd"] select x;
            return Q;
        }

        /// <summary>
        /// TreeNode that records whether its child rows have been loaded, which is how the lazy
        /// loading tells a filled node from one not yet visited.
        /// </summary>
        public class TreeNodeEx : TreeNode
        {
            public TreeNodeEx(string text)
                : base(text)
            {
                // Every new node starts unfilled, so ExpandNode loads its children the first time
                // its parent expands.
                InitializeComponent();
            }

            private void InitializeComponent()
            {
                this.isSubFoldersAdded = false;
            }

            /// <summary>
            /// Backing field for SubFoldersAdded; written by RefreshTreeView and AddChildNode, read
            /// by ExpandNode.
            /// </summary>
            private bool isSubFoldersAdded;
            public bool SubFoldersAdded
            {
                get { return this.isSubFoldersAdded; }
                set { this.isSubFoldersAdded = value; }
            }
        }

        private void treeViewMain_DoubleClick(object sender, EventArgs e)
        {
        }

        private void treeViewMain_KeyDown(object sender, KeyEventArgs e)
        {
            // Enter launches the selected item through the same StartKino path as a double-click.
            if (e.KeyCode == Keys.Return) { // キーコードが'Return'（Enterキー）
                // SuppressKeyPress keeps the KeyPress event from being raised for this key, so
                // Enter is fully consumed here.
                e.Handled = true;
                e.SuppressKeyPress = true;
                var node = treeViewMain.SelectedNode;
                // With nothing selected, for instance in an empty tree after the missing-menu
                // message, Enter does nothing.
                if (node == null) return;
                // Tag always holds the DataRow assigned when the node was created in
                // RefreshTreeView or AddChildNode.
                DataRow infoDr = (DataRow)node.Tag;
                StartKino(infoDr);
            } else if (e.KeyCode == Keys.Escape) {
                // Escape is consumed in the same way but starts nothing.
                e.Handled = true;
                e.SuppressKeyPress = true;
            }
        }

        private void treeViewMain_NodeMouseDoubleClick(object sender, TreeNodeMouseClickEventArgs e)
        {
            // The node comes from the event; rows that cannot be launched also arrive here and are
            // turned away by the hyojikb check in StartKino.
            DataRow infoDr = (DataRow)e.Node.Tag;
            StartKino(infoDr);
        }

        /// <summary>
        /// Opens the screen for one menu row, or does nothing when the row cannot be launched or
        /// its code is not recognised.
        /// </summary>
        private void StartKino(DataRow infoDr)
        {
            // Only rows whose hyojikb is "2" go on; any other value returns at once. hyojikb and
            // kinocd are cast to string, so a DBNull in either throws InvalidCastException.
            if ((string)infoDr["hyojikb"] != "2") return;

            // One variable per form type; each case assigns exactly one of them, and the chain
            // after the switch opens whichever is non-null.
            FormDenpyoNyuryoku frmNyuryoku = null;
            FormProofList frmProofList = null;
            FormReport frmReport = null;
            FormIkkatsuShori frmIkkatsuShori = null;
            FormMaster frmMaster = null;
            // kinocd must match a case exactly, letter and digits alike; the case fixes the form
            // type and the model passed to it. Example: "B000000003" builds a FormReport around
            // ReportPickingListSingleModel, so frmReport is the only non-null variable and is the
            // one passed to AddDocument.
            switch ((string)infoDr["kinocd"]) {
                case "A000000001":
                    // Each model receives the main form reference so the opened screen can reach
                    // the main window. CallemexMainDlg must be set before any item is launched,
                    // because AddDocument below is called on it.
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelMitsumorisho() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "A000000002":
                    frmProofList = new FormProofList(new ProofListModelMitsumori() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                // Codes under the same letter use several different form types; the form chosen
                // depends only on the case, not on the prefix.
                case "B000000001":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelJuchu() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "B000000002":
                    frmProofList = new FormProofList(new ProofListModelJuchu() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "B000000003":
                    frmReport = new FormReport(new ReportPickingListSingleModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "B000000004":
                    frmReport = new FormReport(new ReportPickingListTotalModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "B000000005":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriShukkaKakutei() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "B000000006":
                    frmProofList = new FormProofList(new ProofListModelShukka() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "B000000007":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriJuchuTorikomi() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "C000000001":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelHatchu() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "C000000002":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriHatchuIkkatsuSakusei() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "C000000003":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriZaikoHatchuIkkatsuSakusei() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "C000000004":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriHatchuKakutei() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "C000000005":
                    frmReport = new FormReport(new ReportHatchushoModel() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "C000000006":
                    frmProofList = new FormProofList(new ProofListModelHatchu() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "C000000007":
                    frmProofList = new FormProofList(new ProofListModelHatchusho() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "C000000008":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriHatchuIkkatsuGenkaKeikaku() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "D000000001":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelShiire() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "D000000002":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriShiireSakusei() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "D000000003":
                    frmProofList = new FormProofList(new ProofListModelShiire() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "D000000004":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriShiireTorikomi() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "E000000001":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelUriage() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "E000000002":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriUriageIkkatsuSakusei() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "E000000003":
                    frmReport = new FormReport(new ReportUriageMeisaihyoUriagebiModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "E000000004":
                    frmReport = new FormReport(new ReportUriageMeisaihyoHinmokuModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "E000000005":
                    frmReport = new FormReport(new ReportUriageMeisaihyoTantoshaModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "E000000006":
                    frmReport = new FormReport(new ReportUriageMeisaihyoTokuisakiModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "E000000007":
                    frmProofList = new FormProofList(new ProofListModelUriage() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "E000000008":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelUriageIchiran() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "F000000001":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelUkeharai() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "F000000002":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriTanaoroshi() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "F000000003":
                    frmReport = new FormReport(new ReportZaikoMotochoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "F000000004":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriUkeharaiIkkatsuSakusei() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "F000000005":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriZaikoTankaKeisan() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "F000000006":
                    frmProofList = new FormProofList(new ProofListModelUkeharai() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "F000000007":
                    frmReport = new FormReport(new ReportZaikoIchiranhyoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "F000000008":
                    frmReport = new FormReport(new ReportTanaoroshihyoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "F000000009":
                    frmReport = new FormReport(new ReportZaikoBunsekiModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "F000000010":
                    frmReport = new FormReport(new ReportModelLotTrace() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "G000000001":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelNyukin() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "G000000002":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriNyukinKeshikomi() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "G000000003":
                    frmProofList = new FormProofList(new ProofListModelNyukin() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "H000000001":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelShukkin() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "H000000002":
                    frmProofList = new FormProofList(new ProofListModelShukkin() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "H000000003":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriShukkinKeshikomi() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "H000000004":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriFurikomiFbSakusei() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "I000000001":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelGenka() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "I000000002":
                    frmProofList = new FormProofList(new ProofListModelGenka() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "J000000001":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriSeikyu() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "J000000002":
                    frmReport = new FormReport(new ReportSeikyuMeisaihyoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "J000000003":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriSeikyuMaeuke() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "J000000004":
                    frmReport = new FormReport(new ReportKaishuYoteihyoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "J000000005":
                    frmReport = new FormReport(new ReportKaishuYoteihyoTantobetsuModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "J000000006":
                    frmReport = new FormReport(new ReportUrikakeIchiranhyoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "J000000007":
                    frmProofList = new FormProofList(new ProofListModelSeikyu() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "J000000008":
                    frmProofList = new FormProofList(new ProofListModelMaeukeSeikyu() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "K000000001":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriShiharai() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "K000000002":
                    frmProofList = new FormProofList(new ProofListModelShiharai() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000001":
                    frmReport = new FormReport(new ReportShiwakechoModel() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "L000000002":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriKaikeiGetsujime() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000003":
                    frmReport = new FormReport(new ReportSokanjoMotochoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000004":
                    frmReport = new FormReport(new ReportUrikakechoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000005":
                    frmReport = new FormReport(new ReportKaikakechoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000006":
                    frmReport = new FormReport(new ReportGenkinSuitochoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000007":
                    frmReport = new FormReport(new ReportYokinSuitochoModel() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "L000000008":
                    frmReport = new FormReport(new ReportUrikakeMotochoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000009":
                    frmReport = new FormReport(new ReportKaikakeMotochoModel() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "L000000010":
                    frmReport = new FormReport(new ReportShohinAridakachoModel() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "L000000011":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelKoteiShisan() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "L000000012":
                    frmReport = new FormReport(new ReportGokeiZandakaShisanhyoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000013":
                    frmNyuryoku = new FormDenpyoNyuryoku(new NyuryokuModelFurikae() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000014":
                    frmProofList = new FormProofList(new ProofListModelFurikae() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "L000000015":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriKessan() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "L000000016":
                    frmReport = new FormReport(new ReportTaishakuTaishohyoModel() { CallemexMainDlg = this.CallemexMainDlg });
                    break;
                case "L000000017":
                    frmReport = new FormReport(new ReportSonekiKeisanshoModel() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                // Every X code opens FormMaster with a master model, and frmMaster is assigned
                // nowhere outside this group.
                case "X000000001":
                    frmMaster = new FormMaster(new MasterModelTokuisakiTemplate() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000002":
                    frmMaster = new FormMaster(new MasterModelTokuisaki() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000003":
                    frmMaster = new FormMaster(new MasterModelTorihikisaki() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000004":
                    frmMaster = new FormMaster(new MasterModelHaisosaki() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000005":
                    frmMaster = new FormMaster(new MasterModelHinmoku() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000006":
                    frmMaster = new FormMaster(new MasterModelReport() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000007":
                    frmMaster = new FormMaster(new MasterModelUser() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000008":
                    frmMaster = new FormMaster(new MasterModelShiiresaki() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000009":
                    frmMaster = new FormMaster(new MasterModelProject() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000010":
                    frmMaster = new FormMaster(new MasterModelNisugata() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000011":
                    frmMaster = new FormMaster(new MasterModelTani() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000012":
                    frmMaster = new FormMaster(new MasterModelTankaRank() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000013":
                    frmMaster = new FormMaster(new MasterModelTanka() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000014":
                    frmMaster = new FormMaster(new MasterModelSoko() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000015":
                    frmMaster = new FormMaster(new MasterModelKbn() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000016":
                    frmMaster = new FormMaster(new MasterModelTaniKansan() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000017":
                    frmMaster = new FormMaster(new MasterModelBusho() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000018":
                    frmMaster = new FormMaster(new MasterModelLot() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000019":
                    frmMaster = new FormMaster(new MasterModelKoza() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000020":
                    frmMaster = new FormMaster(new MasterModelKanjoKamoku() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000021":
                    frmMaster = new FormMaster(new MasterModelDenpyoShiwake() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                // There are no cases for X000000022 or X000000023; rows carrying those codes reach
                // default and open nothing.
                case "X000000024":
                    frmMaster = new FormMaster(new MasterModelSystem() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000025":
                    frmMaster = new FormMaster(new MasterModelMenu() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000026":
                    frmMaster = new FormMaster(new MasterModelSethin() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "X000000027":
                    frmMaster = new FormMaster(new MasterModelShokichi() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                // The Z codes mix FormProofList and FormIkkatsuShori, so adding a code means
                // assigning the variable that matches the form type built.
                case "Z000000001":
                    frmProofList = new FormProofList(new ProofListModelSosaLog() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "Z000000002":
                    frmProofList = new FormProofList(new ProofListModelDenpyoRireki() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "Z000000003":
                    frmProofList = new FormProofList(new ProofListModelChohyoRireki() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "Z000000004":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriDbBackup() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "Z000000005":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriDbRestore() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "Z000000006":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriJokyoShokai() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                case "Z000000007":
                    frmIkkatsuShori = new FormIkkatsuShori(new IkkatsuShoriDispQrCode() { CallemexMainDlg = this.CallemexMainDlg } );
                    break;
                // An unknown kinocd opens nothing and shows no message, so a menu row whose code
                // has no case here is silent when launched.
                default:
                    return;
            }
            // The chain checks form types in a fixed order, but since each case assigns only one
            // variable, at most one AddDocument runs per call. A new form type needs its own
            // variable and its own branch here, or its case would build the form without ever
            // showing it.
            if (frmNyuryoku != null) {
                CallemexMainDlg.AddDocument(frmNyuryoku);
            } else if (frmProofList != null) {
                CallemexMainDlg.AddDocument(frmProofList);
            } else if (frmReport != null) {
                CallemexMainDlg.AddDocument(frmReport);
            } else if (frmIkkatsuShori != null) {
                CallemexMainDlg.AddDocument(frmIkkatsuShori);
            } else if (frmMaster != null) {
                CallemexMainDlg.AddDocument(frmMaster);
            }
        }
    }
}
