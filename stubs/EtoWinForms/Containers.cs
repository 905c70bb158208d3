// Stands in for the Eto platform package over Windows Forms, which is not served here: the
// containers (panel, window, table, scrolling panel and tabs) on their Windows Forms controls.
using System;
using System.Linq;
using Eto.Drawing;
using Eto.Forms;
using sd = System.Drawing;
using swf = System.Windows.Forms;

namespace EtoWinForms
{
    public class PanelHandler<TControl, TWidget, TCallback> : ControlHandler<TControl, TWidget, TCallback>, Panel.IHandler
        where TControl : swf.Control, new()
        where TWidget : Panel
        where TCallback : Control.ICallback
    {
        Control content;

        public Control Content
        {
            get { return content; }
            set
            {
                if (content != null)
                    Control.Controls.Remove(Native(content));
                content = value;
                if (content != null)
                {
                    Native(content).Dock = ContentDock;
                    Control.Controls.Add(Native(content));
                }
                OnContentChanged();
            }
        }

        protected virtual void OnContentChanged() { }

        protected virtual swf.DockStyle ContentDock => swf.DockStyle.Fill;
    }

    /// <summary>
    /// A panel asks for its content's size, so that tables and windows can fit it.
    /// </summary>
    public class ContentPanel : swf.Panel
    {
        public ContentPanel()
        {
            AutoSize = true;
        }

        public override sd.Size GetPreferredSize(sd.Size proposedSize)
        {
            var content = Controls.Count == 0 ? sd.Size.Empty : Preferred(Controls[0]);
            return new sd.Size(Math.Max(content.Width + Padding.Horizontal, MinimumSize.Width),
                Math.Max(content.Height + Padding.Vertical, MinimumSize.Height));
        }

        public static sd.Size Preferred(swf.Control control)
        {
            var size = control.GetPreferredSize(sd.Size.Empty);
            return new sd.Size(Math.Max(size.Width, control.MinimumSize.Width), Math.Max(size.Height, control.MinimumSize.Height));
        }
    }

    public class PanelHandler : PanelHandler<ContentPanel, Panel, Control.ICallback> { }

    public class TabPageHandler : PanelHandler<swf.TabPage, TabPage, Control.ICallback>, TabPage.IHandler
    {
        public string Text
        {
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        /// <summary>
        /// The image is only stored and never drawn on the tab, unlike Eto, which shows it beside
        /// the tab's text.
        /// </summary>
        public Image Image { get; set; }
    }

    /// <summary>
    /// Content is laid out at its own height so that the panel scrolls.
    /// </summary>
    public class ScrollableHandler : PanelHandler<swf.Panel, Scrollable, Scrollable.ICallback>, Scrollable.IHandler
    {
        protected override void Initialize()
        {
            base.Initialize();
            Control.AutoScroll = true;
        }

        protected override swf.DockStyle ContentDock => swf.DockStyle.Top;

        public Point ScrollPosition
        {
            get { return new Point(-Control.AutoScrollPosition.X, -Control.AutoScrollPosition.Y); }
            set { Control.AutoScrollPosition = new sd.Point(value.X, value.Y); }
        }

        /// <summary>
        /// UpdateScrollSizes does nothing and ScrollSize and Border are only stored here, while Eto
        /// applies them to the panel's scrolling region and border.
        /// </summary>
        public void UpdateScrollSizes() { }
        public Size ScrollSize { get; set; }
        public BorderType Border { get; set; }
        public Rectangle VisibleRect => new Rectangle(ScrollPosition, ClientSize);
        public bool ExpandContentWidth { get; set; } = true;
        public bool ExpandContentHeight { get; set; } = true;
        public float MinimumZoom { get; set; } = 1;
        public float MaximumZoom { get; set; } = 1;
        public float Zoom { get; set; } = 1;
    }

    public class FormHandler : PanelHandler<swf.Form, Form, Window.ICallback>, Form.IHandler
    {
        protected override void Initialize()
        {
            base.Initialize();
            Control.FormClosed += (sender, e) => Callback.OnClosed(Widget, EventArgs.Empty);
        }

        /// <summary>
        /// A window grows to the size that its content asks for, when shown and when its content
        /// changes.
        /// </summary>
        public void Show()
        {
            OnContentChanged();
            Control.Show();
        }

        protected override void OnContentChanged()
        {
            if (Content == null)
                return;
            var size = ContentPanel.Preferred(Native(Content));
            Control.ClientSize = new sd.Size(Math.Max(size.Width, Control.ClientSize.Width), Math.Max(size.Height, Control.ClientSize.Height));
        }

        public void Close() => Control.Close();

        public string Title
        {
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        Point Window.IHandler.Location
        {
            get { return Location; }
            set { Control.Location = new sd.Point(value.X, value.Y); }
        }

        public void BringToFront() => Control.BringToFront();
        public void SendToBack() => Control.SendToBack();
        /// <summary>
        /// SetOwner does nothing and Screen always gives null in this stub, whereas Eto sets the
        /// owning window and reports the screen the window is on; Menu, Icon, Opacity, Topmost and
        /// the border flags below are likewise only stored, never put on the form.
        /// </summary>
        public void SetOwner(Window owner) { }
        public ToolBar ToolBar { get; set; }
        /// <summary>
        /// Bounds is a stored value, not the form's real position and size as in Eto, so
        /// RestoreBounds only gives back whatever was last set.
        /// </summary>
        public Rectangle Bounds { get; set; }
        public double Opacity { get; set; } = 1;
        public Screen Screen => null;
        public MenuBar Menu { get; set; }
        public Icon Icon { get; set; }
        public bool Resizable { get; set; } = true;
        public bool Maximizable { get; set; } = true;
        public bool Minimizable { get; set; } = true;
        public bool Closeable { get; set; } = true;
        public bool ShowInTaskbar { get; set; } = true;
        public bool Topmost { get; set; }
        public WindowState WindowState { get; set; }
        public Rectangle RestoreBounds => Bounds;
        public WindowStyle WindowStyle { get; set; }
        public float LogicalPixelSize => 1;
        public bool MovableByWindowBackground { get; set; }
        public bool AutoSize { get; set; }
        public bool ShowActivated { get; set; } = true;
        public bool CanFocus { get; set; } = true;
    }

    /// <summary>
    /// Scaled columns and rows share the free space; the others take their content's size. With
    /// none scaled, the last one is.
    /// </summary>
    public class TableLayoutHandler : ControlHandler<swf.TableLayoutPanel, TableLayout, Control.ICallback>, TableLayout.IHandler
    {
        bool[] columnScale, rowScale;

        /// <summary>
        /// Eto calls this before Initialize.
        /// </summary>
        public void CreateControl(int columns, int rows)
        {
            Control = new swf.TableLayoutPanel { AutoSize = true };
            Control.ColumnCount = columns;
            Control.RowCount = rows;
            columnScale = new bool[columns];
            rowScale = new bool[rows];
            UpdateStyles();
        }

        void UpdateStyles()
        {
            Control.ColumnStyles.Clear();
            foreach (var scaled in Scaled(columnScale))
                Control.ColumnStyles.Add(scaled ? new swf.ColumnStyle(swf.SizeType.Percent, 100) : new swf.ColumnStyle(swf.SizeType.AutoSize));
            Control.RowStyles.Clear();
            foreach (var scaled in Scaled(rowScale))
                Control.RowStyles.Add(scaled ? new swf.RowStyle(swf.SizeType.Percent, 100) : new swf.RowStyle(swf.SizeType.AutoSize));
        }

        static bool[] Scaled(bool[] scale) =>
            scale.Select((s, i) => s || (i == scale.Length - 1 && !scale.Contains(true))).ToArray();

        public bool GetColumnScale(int column) => columnScale[column];

        public void SetColumnScale(int column, bool scale)
        {
            columnScale[column] = scale;
            UpdateStyles();
        }

        public bool GetRowScale(int row) => rowScale[row];

        public void SetRowScale(int row, bool scale)
        {
            rowScale[row] = scale;
            UpdateStyles();
        }

        public void Add(Control control, int x, int y)
        {
            if (control == null)
                return;
            Native(control).Dock = swf.DockStyle.Fill;
            Control.Controls.Add(Native(control), x, y);
        }

        public void Move(Control control, int x, int y) =>
            Control.SetCellPosition(Native(control), new swf.TableLayoutPanelCellPosition(x, y));

        public void Remove(Control control) => Control.Controls.Remove(Native(control));

        public void Update() => Control.PerformLayout();

        /// <summary>
        /// Spacing is only stored here, so cells get no gap between them, unlike Eto, which puts
        /// that space between columns and rows.
        /// </summary>
        public Size Spacing { get; set; }
    }

    /// <summary>
    /// A tab control asks for the size of its largest page, so that tables and windows can fit it.
    /// </summary>
    public class ContentTabControl : swf.TabControl
    {
        public ContentTabControl()
        {
            AutoSize = true;
        }

        public override sd.Size GetPreferredSize(sd.Size proposedSize)
        {
            var pages = TabPages.Cast<swf.TabPage>().Where(p => p.Controls.Count > 0).Select(p => ContentPanel.Preferred(p.Controls[0])).ToList();
            return new sd.Size(pages.Select(s => s.Width).DefaultIfEmpty().Max() + 8,
                pages.Select(s => s.Height).DefaultIfEmpty().Max() + ItemSize.Height + 8);
        }
    }

    public class TabControlHandler : ControlHandler<ContentTabControl, TabControl, TabControl.ICallback>, TabControl.IHandler
    {
        protected override void Initialize()
        {
            base.Initialize();
            Control.SelectedIndexChanged += (sender, e) => Callback.OnSelectedIndexChanged(Widget, EventArgs.Empty);
        }

        public void InsertTab(int index, TabPage page) => Control.TabPages.Insert(index, (swf.TabPage)Native(page));

        /// <summary>
        /// Mono leaves the page that takes the removed page's place hidden, so it is shown here.
        /// </summary>
        public void RemoveTab(int index, TabPage page)
        {
            Control.TabPages.Remove((swf.TabPage)Native(page));
            if (Control.SelectedTab != null)
                Control.SelectedTab.Show();
        }

        public void ClearTabs() => Control.TabPages.Clear();

        public int SelectedIndex
        {
            get { return Control.SelectedIndex; }
            set { Control.SelectedIndex = value; }
        }

        /// <summary>
        /// TabPosition is only stored, so the tabs stay where Windows Forms puts them, unlike Eto,
        /// which moves them to the given side.
        /// </summary>
        public DockPosition TabPosition { get; set; }
    }
}
