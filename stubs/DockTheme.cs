// DockTheme: a small DockPanelSuite theme of the program's own.
// DockPanelSuite 3.1.1 shows no DockContent until DockPanel.Theme is set, and it ships no public theme;
// this stands in for the Visual Studio themes (separate theme packages that are not served here).
// It gives titled, clickable tabs for documents (top) and tool windows (bottom), a caption with close and
// auto-hide buttons for tool windows, an auto-hide strip, and splitters. Docking by drag is left plain:
// no drop indicators are drawn, so a dragged pane can only float.
// Under Mono the library's focus tracking (Win32 hooks) is off, so no pane ever becomes active and an
// auto-hide window closes as soon as the mouse leaves it; MonoFocus follows the keyboard focus instead.
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using WeifenLuo.WinFormsUI.Docking;

namespace CALLEMEX
{
    public class DockTheme : ThemeBase
    {
        public DockTheme()
        {
            var f = new Factory();
            this.Extender.DockPaneCaptionFactory = f;
            this.Extender.DockPaneStripFactory = f;
            this.Extender.AutoHideStripFactory = f;
            this.Extender.AutoHideWindowFactory = f;
            this.Extender.DockWindowFactory = f;
            this.Extender.DockPaneSplitterControlFactory = f;
            this.Extender.WindowSplitterControlFactory = f;
            this.Extender.PaneIndicatorFactory = f;
            this.Extender.PanelIndicatorFactory = f;
            this.Extender.DockOutlineFactory = f;
            this.Extender.DockIndicatorFactory = f;
        }

        /// <summary>タブ1枚分の幅（文字幅＋余白）</summary>
        internal static int TextWidth(string s, Font font)
        {
            return TextRenderer.MeasureText(s ?? string.Empty, font).Width + 16;
        }

        /// <summary>タブの描画（縦のタブは左右の自動的に隠すストリップ用）</summary>
        internal static void DrawTab(Graphics g, Rectangle r, string text, Font font, bool selected, bool active, bool vertical)
        {
            Color back = selected ? (active ? SystemColors.Highlight : SystemColors.Window) : SystemColors.ControlLight;
            Color fore = selected && active ? SystemColors.HighlightText : SystemColors.ControlText;
            using (var b = new SolidBrush(back)) g.FillRectangle(b, r);
            g.DrawRectangle(SystemPens.ControlDark, r.X, r.Y, r.Width - 1, r.Height - 1);
            using (var sf = new StringFormat { Alignment = StringAlignment.Center, LineAlignment = StringAlignment.Center, Trimming = StringTrimming.EllipsisCharacter, FormatFlags = StringFormatFlags.NoWrap })
            using (var b = new SolidBrush(fore))
            {
                if (!vertical)
                {
                    g.DrawString(text ?? string.Empty, font, b, r, sf);
                    return;
                }
                // 縦のタブは90度回して横書きで描く
                var state = g.Save();
                g.TranslateTransform(r.Right, r.Top);
                g.RotateTransform(90);
                g.DrawString(text ?? string.Empty, font, b, new RectangleF(0, 0, r.Height, r.Width), sf);
                g.Restore(state);
            }
        }

        /// <summary>キャプション・タブストリップのボタン（記号1文字）</summary>
        internal static void DrawButton(Graphics g, Rectangle r, string mark, Font font, Color fore)
        {
            TextRenderer.DrawText(g, mark, font, r, fore, TextFormatFlags.HorizontalCenter | TextFormatFlags.VerticalCenter);
        }

        #region 各部品の生成

        private class Factory :
            DockPanelExtender.IDockPaneCaptionFactory, DockPanelExtender.IDockPaneStripFactory,
            DockPanelExtender.IAutoHideStripFactory, DockPanelExtender.IAutoHideWindowFactory,
            DockPanelExtender.IDockWindowFactory, DockPanelExtender.IDockPaneSplitterControlFactory,
            DockPanelExtender.IWindowSplitterControlFactory, DockPanelExtender.IPaneIndicatorFactory,
            DockPanelExtender.IPanelIndicatorFactory, DockPanelExtender.IDockOutlineFactory,
            DockPanelExtender.IDockIndicatorFactory
        {
            public DockPaneCaptionBase CreateDockPaneCaption(DockPane pane) { return new Caption(pane); }
            public DockPaneStripBase CreateDockPaneStrip(DockPane pane) { return new Strip(pane); }
            public AutoHideStripBase CreateAutoHideStrip(DockPanel panel) { return new AutoHideStrip(panel); }
            public DockPanel.AutoHideWindowControl CreateAutoHideWindow(DockPanel panel) { return new AutoHideWindow(panel); }
            public DockWindow CreateDockWindow(DockPanel dockPanel, DockState dockState) { return new Window(dockPanel, dockState); }
            public DockPane.SplitterControlBase CreateSplitterControl(DockPane pane) { return new DockPane.SplitterControlBase(pane); }
            public SplitterBase CreateSplitterControl(ISplitterHost host) { return new WindowSplitter(host); }
            public DockPanel.IPaneIndicator CreatePaneIndicator(ThemeBase theme) { return new Indicator(); }
            public DockPanel.IPanelIndicator CreatePanelIndicator(DockStyle style, ThemeBase theme) { return new Indicator(); }
            public DockOutlineBase CreateDockOutline() { return new Outline(); }
            public DockPanel.DockDragHandler.DockIndicator CreateDockIndicator(DockPanel.DockDragHandler dockDragHandler) { return new DockPanel.DockDragHandler.DockIndicator(dockDragHandler); }
        }

        #endregion

        #region タブストリップ（ドキュメント：上、ツールウィンドウ：下）

        private class Strip : DockPaneStripBase
        {
            public Strip(DockPane pane) : base(pane)
            {
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            private bool IsDocument { get { return this.Appearance == DockPane.AppearanceStyle.Document; } }

            /// <summary>ドキュメントの閉じるボタン（右端）</summary>
            private Rectangle CloseRect { get { return this.IsDocument ? new Rectangle(this.Width - this.Height, 0, this.Height, this.Height) : Rectangle.Empty; } }

            protected override int MeasureHeight()
            {
                if (!this.IsDocument && this.Tabs.Count <= 1) return 0;
                return this.Font.Height + 8;
            }

            private Rectangle[] LayoutTabs()
            {
                var rects = new Rectangle[this.Tabs.Count];
                int avail = this.Width - 4 - this.CloseRect.Width;
                int total = 0;
                for (int i = 0; i < rects.Length; i++) total += TextWidth(this.Tabs[i].Content.DockHandler.TabText, this.Font);
                int x = 2;
                for (int i = 0; i < rects.Length; i++)
                {
                    int w = TextWidth(this.Tabs[i].Content.DockHandler.TabText, this.Font);
                    if (total > avail && total > 0) w = w * avail / total;
                    rects[i] = new Rectangle(x, this.IsDocument ? 2 : 0, w, this.Height - 2);
                    x += w;
                }
                return rects;
            }

            protected override int HitTest(Point point)
            {
                var rects = this.LayoutTabs();
                for (int i = 0; i < rects.Length; i++) if (rects[i].Contains(point)) return i;
                return -1;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                int i = this.Tabs.IndexOf(tab);
                return i < 0 ? Rectangle.Empty : this.LayoutTabs()[i];
            }

            public override GraphicsPath GetOutline(int index)
            {
                var path = new GraphicsPath();
                path.AddRectangle(this.RectangleToScreen(this.LayoutTabs()[index]));
                path.AddRectangle(this.DockPane.RectangleToScreen(this.DockPane.DisplayingRectangle));
                return path;
            }

            protected override void EnsureTabVisible(IDockContent content)
            {
                // Unlike the Visual Studio themes, which scroll or reorder document tabs to bring
                // the chosen one into view, this only repaints. LayoutTabs shrinks every tab in
                // proportion when the row is too narrow, so widths 100 and 500 in 300 pixels
                // become 50 and 250, and no tab is left out of view.
                this.Invalidate();
            }

            protected override void OnRefreshChanges()
            {
                this.Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(SystemColors.Control);
                var rects = this.LayoutTabs();
                bool active = this.IsDocument ? this.DockPane.IsActiveDocumentPane : this.DockPane.IsActivated;
                for (int i = 0; i < rects.Length; i++)
                {
                    IDockContent c = this.Tabs[i].Content;
                    DrawTab(e.Graphics, rects[i], c.DockHandler.TabText, this.Font, c == this.DockPane.ActiveContent, active, false);
                }
                if (this.IsDocument && this.DockPane.ActiveContent != null && this.DockPane.ActiveContent.DockHandler.CloseButtonVisible)
                {
                    DrawButton(e.Graphics, this.CloseRect, "×", this.Font, SystemColors.ControlText);
                }
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                base.OnMouseDown(e);
                // Mono ではタブを選んでもライブラリがフォーカスを移さないので、選んだ画面へ移す
                Form f = this.DockPane.ActiveContent?.DockHandler.Form;
                if (Win32Helper.IsRunningOnMono && f != null && !f.ContainsFocus) f.SelectNextControl(f.ActiveControl, true, true, true, true);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                base.OnMouseUp(e);
                if (e.Button == MouseButtons.Left && this.CloseRect.Contains(e.Location) && this.DockPane.ActiveContent != null
                    && this.DockPane.ActiveContent.DockHandler.CloseButtonVisible)
                {
                    this.TryCloseTab(this.Tabs.IndexOf(this.DockPane.ActiveContent));
                }
            }
        }

        #endregion

        #region ツールウィンドウのキャプション

        private class Caption : DockPaneCaptionBase
        {
            private int _pressed = -1;

            public Caption(DockPane pane) : base(pane)
            {
                MonoFocus.Track(pane.DockPanel);
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
            }

            protected override int MeasureHeight()
            {
                return this.Font.Height + 6;
            }

            /// <summary>0:閉じる 1:自動的に隠す</summary>
            private Rectangle ButtonRect(int no)
            {
                // Only two buttons are laid out from the right edge, close and auto-hide. The
                // Visual Studio themes' caption also has an options button, which this caption
                // neither draws nor handles.
                return new Rectangle(this.Width - this.Height * (no + 1), 0, this.Height, this.Height);
            }

            private bool ButtonVisible(int no)
            {
                IDockContent c = this.DockPane.ActiveContent;
                if (c == null) return false;
                if (no == 0) return c.DockHandler.CloseButtonVisible;
                return !this.DockPane.IsFloat && this.DockPane.IsDockStateValid(DockHelper.ToggleAutoHideState(this.DockPane.DockState));
            }

            private int ButtonAt(Point p)
            {
                for (int no = 0; no < 2; no++) if (this.ButtonVisible(no) && this.ButtonRect(no).Contains(p)) return no;
                return -1;
            }

            protected override void OnRefreshChanges()
            {
                this.Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                bool active = this.DockPane.IsActivated;
                Color back = active ? SystemColors.Highlight : SystemColors.ControlDark;
                Color fore = active ? SystemColors.HighlightText : SystemColors.ControlLightLight;
                using (var b = new SolidBrush(back)) e.Graphics.FillRectangle(b, this.ClientRectangle);
                var text = new Rectangle(4, 0, this.Width - 4 - this.Height * 2, this.Height);
                TextRenderer.DrawText(e.Graphics, this.DockPane.CaptionText, this.Font, text, fore, TextFormatFlags.VerticalCenter | TextFormatFlags.EndEllipsis | TextFormatFlags.NoPrefix);
                if (this.ButtonVisible(0)) DrawButton(e.Graphics, this.ButtonRect(0), "×", this.Font, fore);
                if (this.ButtonVisible(1)) DrawButton(e.Graphics, this.ButtonRect(1), this.DockPane.IsAutoHide ? "◁" : "▽", this.Font, fore);
            }

            protected override void OnMouseDown(MouseEventArgs e)
            {
                this._pressed = e.Button == MouseButtons.Left ? this.ButtonAt(e.Location) : -1;
                if (this._pressed < 0) base.OnMouseDown(e);
            }

            protected override void OnMouseUp(MouseEventArgs e)
            {
                int no = this._pressed;
                this._pressed = -1;
                if (no < 0 || this.ButtonAt(e.Location) != no)
                {
                    base.OnMouseUp(e);
                    return;
                }
                if (no == 0)
                {
                    this.DockPane.CloseActiveContent();
                }
                else
                {
                    this.DockPane.DockState = DockHelper.ToggleAutoHideState(this.DockPane.DockState);
                }
            }
        }

        #endregion

        #region 自動的に隠すタブストリップと表示ウィンドウ

        private class AutoHideStrip : AutoHideStripBase
        {
            private static readonly DockState[] States = { DockState.DockLeftAutoHide, DockState.DockRightAutoHide, DockState.DockTopAutoHide, DockState.DockBottomAutoHide };

            public AutoHideStrip(DockPanel panel) : base(panel)
            {
                this.SetStyle(ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
                this.BackColor = SystemColors.Control;
            }

            protected override int MeasureHeight()
            {
                return this.Font.Height + 8;
            }

            /// <summary>各辺のタブ位置を順に返す</summary>
            private System.Collections.Generic.IEnumerable<System.Tuple<Tab, Rectangle, bool>> LayoutTabs()
            {
                foreach (DockState state in States)
                {
                    Rectangle strip = this.GetTabStripRectangle(state);
                    bool vertical = state == DockState.DockLeftAutoHide || state == DockState.DockRightAutoHide;
                    int pos = vertical ? strip.Top : strip.Left;
                    foreach (Pane pane in this.GetPanes(state))
                    {
                        foreach (Tab tab in pane.AutoHideTabs)
                        {
                            int len = TextWidth(tab.Content.DockHandler.TabText, this.Font);
                            Rectangle r = vertical ? new Rectangle(strip.X, pos, strip.Width, len) : new Rectangle(pos, strip.Y, len, strip.Height);
                            pos += len + 2;
                            yield return System.Tuple.Create(tab, r, vertical);
                        }
                        pos += 6;
                    }
                }
            }

            /// <summary>
            /// 子ウィンドウの Region が効かない環境でもドックウィンドウを覆わないよう、最背面に置く
            /// （ドックウィンドウはストリップの帯を避けて配置される）
            /// </summary>
            protected override void OnLayout(LayoutEventArgs levent)
            {
                base.OnLayout(levent);
                if (this.Parent != null && this.Parent.Controls.GetChildIndex(this) != this.Parent.Controls.Count - 1) this.SendToBack();
            }

            protected override IDockContent HitTest(Point point)
            {
                foreach (var t in this.LayoutTabs()) if (t.Item2.Contains(point)) return t.Item1.Content;
                return null;
            }

            protected override Rectangle GetTabBounds(Tab tab)
            {
                foreach (var t in this.LayoutTabs()) if (t.Item1 == tab) return t.Item2;
                return Rectangle.Empty;
            }

            protected override void OnRefreshChanges()
            {
                this.Invalidate();
            }

            protected override void OnPaint(PaintEventArgs e)
            {
                e.Graphics.Clear(this.BackColor);
                foreach (var t in this.LayoutTabs())
                {
                    DrawTab(e.Graphics, t.Item2, t.Item1.Content.DockHandler.TabText, this.Font, t.Item1.Content == this.DockPanel.ActiveAutoHideContent, false, t.Item3);
                }
            }
        }

        private class AutoHideWindow : DockPanel.AutoHideWindowControl
        {
            public AutoHideWindow(DockPanel dockPanel) : base(dockPanel)
            {
            }

            protected override void OnLayout(LayoutEventArgs levent)
            {
                switch (this.DockState)
                {
                    case DockState.DockLeftAutoHide: this.m_splitter.Dock = DockStyle.Right; break;
                    case DockState.DockRightAutoHide: this.m_splitter.Dock = DockStyle.Left; break;
                    case DockState.DockTopAutoHide: this.m_splitter.Dock = DockStyle.Bottom; break;
                    case DockState.DockBottomAutoHide: this.m_splitter.Dock = DockStyle.Top; break;
                }
                Rectangle shown = this.DisplayingRectangle;
                foreach (Control c in this.Controls)
                {
                    DockPane pane = c as DockPane;
                    if (pane == null) continue;
                    pane.Bounds = pane == this.ActivePane ? shown : new Rectangle(-shown.Width, shown.Y, shown.Width, shown.Height);
                }
                base.OnLayout(levent);
            }
        }

        #endregion

        #region ドックウィンドウ・スプリッタ・ドラッグ時の表示

        private class Window : DockWindow
        {
            public Window(DockPanel dockPanel, DockState dockState) : base(dockPanel, dockState)
            {
            }
        }

        private class WindowSplitter : SplitterBase
        {
            private readonly ISplitterHost _host;

            public WindowSplitter(ISplitterHost host)
            {
                this._host = host;
                this.BackColor = SystemColors.ControlDark;
            }

            protected override int SplitterSize
            {
                get { return this._host.IsDockWindow ? this._host.DockPanel.Theme.Measures.SplitterSize : this._host.DockPanel.Theme.Measures.AutoHideSplitterSize; }
            }

            protected override void StartDrag()
            {
                this._host.DockPanel.BeginDrag(this._host, this._host.DragControl.RectangleToScreen(this.Bounds));
            }
        }

        /// <summary>ドッキング先の表示はしない（どこにも当たらない）</summary>
        private class Indicator : Control, DockPanel.IPaneIndicator, DockPanel.IPanelIndicator
        {
            public Indicator()
            {
                this.Size = Size.Empty;
            }

            public DockStyle Status { get; set; }

            /// <summary>
            /// Answering None for every point leaves a drag without a target, and the control is
            /// zero-sized. The Visual Studio themes draw indicator images and return the side under
            /// the cursor.
            /// </summary>
            public DockStyle HitTest(Point pt)
            {
                return DockStyle.None;
            }

            public GraphicsPath DisplayingGraphicsPath
            {
                get
                {
                    var path = new GraphicsPath();
                    path.AddRectangle(this.ClientRectangle);
                    return path;
                }
            }
        }

        private class Outline : DockOutlineBase
        {
            /// <summary>
            /// Left empty, so nothing is shown while dragging, whereas the Visual Studio themes
            /// display a translucent outline of the drop position.
            /// </summary>
            protected override void OnShow()
            {
            }

            protected override void OnClose()
            {
            }
        }

        #endregion

        #region Mono でのアクティブペイン追跡

        /// <summary>
        /// フォーカスを持つペインを、ライブラリのフォーカス管理にアクティブペインとして知らせる（Mono のみ、100ms ごと）。
        /// ライブラリ自身の再計算は Mono では常にアクティブペインを消すので止めておく
        /// </summary>
        private static class MonoFocus
        {
            private const BindingFlags Flags = BindingFlags.Instance | BindingFlags.NonPublic;
            private static readonly FieldInfo FocusManager = typeof(DockPanel).GetField("m_focusManager", Flags);
            private static readonly FieldInfo ActivePane = FocusManager.FieldType.GetField("m_activePane", Flags);
            private static readonly FieldInfo InRefresh = FocusManager.FieldType.GetField("m_inRefreshActiveWindow", Flags);
            private static readonly MethodInfo SetIsActivated = typeof(DockPane).GetMethod("SetIsActivated", Flags);
            private static readonly PropertyInfo AutoHideWindow = typeof(DockPanel).GetProperty("AutoHideWindow", Flags);
            private static readonly MethodInfo[] Refresh =
            {
                FocusManager.FieldType.GetMethod("SetActiveContent", Flags),
                FocusManager.FieldType.GetMethod("SetActiveDocumentPane", Flags),
                FocusManager.FieldType.GetMethod("SetActiveDocument", Flags),
            };
            private static readonly System.Collections.Generic.List<DockPanel> Panels = new System.Collections.Generic.List<DockPanel>();
            private static Timer _timer;

            public static void Track(DockPanel panel)
            {
                if (!Win32Helper.IsRunningOnMono || panel == null || Panels.Contains(panel)) return;
                Panels.Add(panel);
                InRefresh.SetValue(FocusManager.GetValue(panel), true);
                panel.Disposed += (sender, e) => Panels.Remove(panel);
                if (_timer != null) return;
                _timer = new Timer { Interval = 100 };
                _timer.Tick += (sender, e) => Panels.ToList().ForEach(Follow);
                _timer.Start();
            }

            private static void Follow(DockPanel panel)
            {
                object fm = FocusManager.GetValue(panel);
                var old = ActivePane.GetValue(fm) as DockPane;
                DockPane pane = panel.Panes.FirstOrDefault(p => !p.IsDisposed && p.ContainsFocus)
                    ?? (old != null && !old.IsDisposed && old.DockPanel == panel ? old : null);
                if (old != pane)
                {
                    if (old != null && !old.IsDisposed) SetIsActivated.Invoke(old, new object[] { false });
                    ActivePane.SetValue(fm, pane);
                    if (pane != null) SetIsActivated.Invoke(pane, new object[] { true });
                    ((DockPanel.AutoHideWindowControl)AutoHideWindow.GetValue(panel, null)).RefreshActivePane();
                }
                foreach (MethodInfo m in Refresh) m.Invoke(fm, null);
            }
        }

        #endregion
    }
}
