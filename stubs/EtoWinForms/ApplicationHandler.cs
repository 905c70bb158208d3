// Stands in for the Eto platform package over Windows Forms, which is not served here: the
// application runs the Windows Forms message loop and invokes through a control made on its thread.
using System;
using Eto.Forms;
using swf = System.Windows.Forms;

namespace EtoWinForms
{
    public class ApplicationHandler : Eto.WidgetHandler<swf.Control, Application, Application.ICallback>, Application.IHandler
    {
        protected override void Initialize()
        {
            base.Initialize();
            Control = new swf.Control();
            Control.CreateControl();
            var handle = Control.Handle;
        }

        public void Run()
        {
            Callback.OnInitialized(Widget, EventArgs.Empty);
            if (Widget.MainForm == null)
                swf.Application.Run();
            else
            {
                Widget.MainForm.Show();
                swf.Application.Run((swf.Form)Widget.MainForm.ControlObject);
            }
        }

        public void Quit() => swf.Application.Exit();

        public void Invoke(Action action)
        {
            if (Control.InvokeRequired)
                Control.Invoke(action);
            else
                action();
        }

        public void AsyncInvoke(Action action) => Control.BeginInvoke(action);

        public void RunIteration() => swf.Application.DoEvents();

        public void Attach(object context) { }
        /// <summary>
        /// Open does nothing in this stub, unlike Eto's Windows Forms platform, which hands the
        /// address to the system to open in the default browser.
        /// </summary>
        public void Open(string url) { }
        public void OnMainFormChanged() { }
        public void Restart() { }
        public bool QuitIsSupported => true;
        public Keys CommonModifier => Keys.Control;
        public Keys AlternateModifier => Keys.Alt;
        public string BadgeLabel { get; set; }
        public bool IsActive => true;
        public Theme Theme { get; set; }
    }
}
