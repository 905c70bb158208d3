// Stands in for the Eto platform package over Windows Forms, which is not served here: the part of
// every control handler that Eto's Control asks for, done on the Windows Forms control.
using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;
using sd = System.Drawing;
using swf = System.Windows.Forms;

namespace EtoWinForms
{
    public class ControlHandler<TControl, TWidget, TCallback> : Eto.WidgetHandler<TControl, TWidget, TCallback>, Control.IHandler
        where TControl : swf.Control, new()
        where TWidget : Control
        where TCallback : Control.ICallback
    {
        public static swf.Control Native(Control control) => (swf.Control)control.ControlObject;

        protected override void Initialize()
        {
            base.Initialize();
            if (!HasControl)
                Control = new TControl();
            Control.KeyUp += (sender, e) => Callback.OnKeyUp(Widget, new KeyEventArgs(ToEto(e.KeyData), KeyEventType.KeyUp));
        }

        /// <summary>
        /// Native events are wired once in Initialize, so there is nothing more to attach.
        /// </summary>
        public override void AttachEvent(string id) { }

        static Keys ToEto(swf.Keys keyData)
        {
            var code = keyData & swf.Keys.KeyCode;
            Keys key;
            if (code == swf.Keys.Enter)
                key = Keys.Enter;
            else if (!Enum.TryParse(code.ToString(), out key))
                key = Keys.None;
            if ((keyData & swf.Keys.Shift) != 0) key |= Keys.Shift;
            if ((keyData & swf.Keys.Control) != 0) key |= Keys.Control;
            if ((keyData & swf.Keys.Alt) != 0) key |= Keys.Alt;
            return key;
        }

        public Size Size
        {
            get { return new Size(Control.Width, Control.Height); }
            set { Width = value.Width; Height = value.Height; }
        }

        /// <summary>
        /// Eto's -1 leaves the size to the platform. A size that is set is also the least that
        /// layouts give the control.
        /// </summary>
        public int Width
        {
            get { return Control.Width; }
            set
            {
                if (value < 0) return;
                Control.Width = value;
                Control.MinimumSize = new sd.Size(value, Control.MinimumSize.Height);
            }
        }

        public int Height
        {
            get { return Control.Height; }
            set
            {
                if (value < 0) return;
                Control.Height = value;
                Control.MinimumSize = new sd.Size(Control.MinimumSize.Width, value);
            }
        }

        public bool Enabled
        {
            get { return Control.Enabled; }
            set { Control.Enabled = value; }
        }

        public bool Visible
        {
            get { return Control.Visible; }
            set { Control.Visible = value; }
        }

        /// <summary>
        /// Sizes that the panels, tables, tabs and buttons among the controls share.
        /// </summary>
        public Size MinimumSize
        {
            get { return new Size(Control.MinimumSize.Width, Control.MinimumSize.Height); }
            set { Control.MinimumSize = new sd.Size(value.Width, value.Height); }
        }

        public Padding Padding
        {
            get { return new Padding(Control.Padding.Left, Control.Padding.Top, Control.Padding.Right, Control.Padding.Bottom); }
            set { Control.Padding = new swf.Padding(value.Left, value.Top, value.Right, value.Bottom); }
        }

        public Size ClientSize
        {
            get { return new Size(Control.ClientSize.Width, Control.ClientSize.Height); }
            set { Control.ClientSize = new sd.Size(value.Width, value.Height); }
        }

        public bool RecurseToChildren => true;

        public bool HasFocus => Control.Focused;

        public void Focus() => Control.Focus();

        public void SuspendLayout() => Control.SuspendLayout();
        public void ResumeLayout() => Control.ResumeLayout();
        public void UpdateLayout() => Control.PerformLayout();
        public void Invalidate(bool invalidateChildren) => Control.Invalidate(invalidateChildren);
        /// <summary>
        /// The rectangle is ignored and the whole control is repainted, whereas Eto repaints only
        /// that area.
        /// </summary>
        public void Invalidate(Rectangle rect, bool invalidateChildren) => Control.Invalidate(invalidateChildren);
        /// <summary>
        /// availableSize is ignored and the control is measured with no limit, unlike Eto, which
        /// measures within the size it is given.
        /// </summary>
        public SizeF GetPreferredSize(SizeF availableSize) { var s = Control.GetPreferredSize(sd.Size.Empty); return new SizeF(s.Width, s.Height); }
        public void OnPreLoad(EventArgs e) { }
        public void OnLoad(EventArgs e) { }
        public void OnLoadComplete(EventArgs e) { }
        public void OnUnLoad(EventArgs e) { }
        public void SetParent(Container oldParent, Container newParent) { }
        public void MapPlatformCommand(string systemCommand, Command command) { }
        /// <summary>
        /// Points come back unchanged here, while Eto converts them between screen and control
        /// coordinates.
        /// </summary>
        public PointF PointFromScreen(PointF point) => point;
        public PointF PointToScreen(PointF point) => point;
        public void DoDragDrop(DataObject data, DragEffects allowedEffects, Image image, PointF cursorOffset) { }
        /// <summary>
        /// GetNativeParentWindow gives null and CaptureMouse gives false in this stub, where Eto
        /// returns the containing window and takes hold of the mouse.
        /// </summary>
        public Window GetNativeParentWindow() => null;
        public bool CaptureMouse() => false;
        public void ReleaseMouseCapture() { }
        public void AddGesture(Gesture item) { }
        public void ClearGestures() { }
        public void RemoveGesture(Gesture item) { }
        /// <summary>
        /// BackgroundColor, ToolTip, Cursor, Font and TextColor are only stored and never reach the
        /// Windows Forms control, unlike Eto, which applies each of them.
        /// </summary>
        public Color BackgroundColor { get; set; }
        public IEnumerable<string> SupportedPlatformCommands => new string[0];
        public Point Location => new Point(Control.Left, Control.Top);
        public string ToolTip { get; set; }
        public Cursor Cursor { get; set; }
        public int TabIndex { get; set; }
        public bool TabStop { get; set; }
        public IEnumerable<Control> VisualControls => (Widget as Container)?.Controls ?? new Control[0];
        public bool AllowDrop { get; set; }
        public bool IsMouseCaptured => false;
        public ContextMenu ContextMenu { get; set; }
        public Font Font { get; set; }
        public Color TextColor { get; set; }
        public bool UseMnemonic { get; set; }
        public bool AlwaysShowMnemonic { get; set; }
    }
}
