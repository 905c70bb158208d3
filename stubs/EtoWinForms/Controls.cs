// Stands in for the Eto platform package over Windows Forms, which is not served here: the list,
// button, label and text box on their Windows Forms controls.
using System;
using System.Collections.Generic;
using Eto.Drawing;
using Eto.Forms;
using swf = System.Windows.Forms;

namespace EtoWinForms
{
    /// <summary>
    /// Shows each item's text; the items themselves stay in DataStore, where Eto reads their keys.
    /// </summary>
    public class ListBoxHandler : ControlHandler<swf.ListBox, ListBox, ListBox.ICallback>, ListBox.IHandler
    {
        IEnumerable<object> dataStore;

        protected override void Initialize()
        {
            base.Initialize();
            Control.IntegralHeight = false;
            Control.SelectedIndexChanged += (sender, e) => Callback.OnSelectedIndexChanged(Widget, EventArgs.Empty);
        }

        public IEnumerable<object> DataStore
        {
            get { return dataStore; }
            set
            {
                dataStore = value;
                Control.Items.Clear();
                foreach (var item in value ?? new object[0])
                    Control.Items.Add(ItemTextBinding.GetValue(item));
            }
        }

        public int SelectedIndex
        {
            get { return Control.SelectedIndex; }
            set { Control.SelectedIndex = value; }
        }

        public IIndirectBinding<string> ItemTextBinding { get; set; }
        public IIndirectBinding<string> ItemKeyBinding { get; set; }
        /// <summary>
        /// ItemImageBinding and Border are only stored, so items show text alone, unlike Eto, which
        /// draws each item's image and the chosen border.
        /// </summary>
        public IIndirectBinding<Image> ItemImageBinding { get; set; }
        public BorderType Border { get; set; }
    }

    public class ButtonHandler : ControlHandler<swf.Button, Button, Button.ICallback>, Button.IHandler
    {
        protected override void Initialize()
        {
            base.Initialize();
            Control.Click += (sender, e) => Callback.OnClick(Widget, EventArgs.Empty);
        }

        public string Text
        {
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        public Image Image { get; set; }
        public ButtonImagePosition ImagePosition { get; set; }
        public bool ImageNextToText { get; set; }
    }

    public class LabelHandler : ControlHandler<swf.Label, Label, TextControl.ICallback>, Label.IHandler
    {
        public string Text
        {
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        public TextAlignment TextAlignment { get; set; }
        public VerticalAlignment VerticalAlignment { get; set; }
        /// <summary>
        /// Alignment, wrapping and trimming are only stored here and never set on the label,
        /// whereas Eto applies them to how the text is laid out.
        /// </summary>
        public WrapMode Wrap { get; set; }
        public TextTrimming Trimming { get; set; }
    }

    public class TextAreaHandler : ControlHandler<swf.TextBox, TextArea, TextArea.ICallback>, TextArea.IHandler
    {
        protected override void Initialize()
        {
            base.Initialize();
            Control.Multiline = true;
            Control.ScrollBars = swf.ScrollBars.Vertical;
            Control.TextChanged += (sender, e) => Callback.OnTextChanged(Widget, EventArgs.Empty);
            Control.KeyDown += (sender, e) => e.SuppressKeyPress |= e.KeyCode == swf.Keys.Enter && !Control.AcceptsReturn;
        }

        public string Text
        {
            get { return Control.Text; }
            set { Control.Text = value; }
        }

        public bool ReadOnly
        {
            get { return Control.ReadOnly; }
            set { Control.ReadOnly = value; }
        }

        public bool Wrap
        {
            get { return Control.WordWrap; }
            set { Control.WordWrap = value; }
        }

        public bool AcceptsReturn
        {
            get { return Control.AcceptsReturn; }
            set { Control.AcceptsReturn = value; }
        }

        public bool AcceptsTab
        {
            get { return Control.AcceptsTab; }
            set { Control.AcceptsTab = value; }
        }

        public int CaretIndex
        {
            get { return Control.SelectionStart; }
            set { Control.SelectionStart = value; }
        }

        public int TextLength => Control.TextLength;

        /// <summary>
        /// scrollToCursor is ignored and the three scroll methods do nothing, unlike Eto's text
        /// area, which scrolls to the given place.
        /// </summary>
        public void Append(string text, bool scrollToCursor) => Control.AppendText(text);
        public void SelectAll() => Control.SelectAll();
        public void ScrollTo(Range<int> range) { }
        public void ScrollToStart() { }
        public void ScrollToEnd() { }
        /// <summary>
        /// SelectedText and Selection are plain stored values, not tied to the text box's selection
        /// as they are in Eto.
        /// </summary>
        public string SelectedText { get; set; }
        public Range<int> Selection { get; set; }
        public TextReplacements TextReplacements { get; set; }
        public TextReplacements SupportedTextReplacements => TextReplacements.None;
        public TextAlignment TextAlignment { get; set; }
        public bool SpellCheck { get; set; }
        public bool SpellCheckIsSupported => false;
        public BorderType Border { get; set; }
    }
}
