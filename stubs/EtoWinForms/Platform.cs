// Stands in for the Eto platform package over Windows Forms, which is not served here: it
// registers one handler for each Eto control that the client creates.
using Eto;
using Eto.Forms;

namespace EtoWinForms
{
    public class WinFormsPlatform : Platform
    {
        public override string ID => "WinFormsStandIn";

        public override bool IsDesktop => true;

        public WinFormsPlatform()
        {
            Add<Application.IHandler>(() => new ApplicationHandler());
            Add<Form.IHandler>(() => new FormHandler());
            Add<Panel.IHandler>(() => new PanelHandler());
            Add<TableLayout.IHandler>(() => new TableLayoutHandler());
            Add<Scrollable.IHandler>(() => new ScrollableHandler());
            Add<TabControl.IHandler>(() => new TabControlHandler());
            Add<TabPage.IHandler>(() => new TabPageHandler());
            Add<ListBox.IHandler>(() => new ListBoxHandler());
            Add<Button.IHandler>(() => new ButtonHandler());
            Add<Label.IHandler>(() => new LabelHandler());
            Add<TextArea.IHandler>(() => new TextAreaHandler());
            Add<WebView.IHandler>(() => new WebViewHandler());
        }
    }
}
