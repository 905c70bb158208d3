/*
 * Registers Slack implementations as singletons in a static SimpleInjector container, shows a
 * progress panel, and swaps in the channel list on the UI thread when the message service raises
 * Connected. Other classes reach the same container through di().
 */
using Eto.Forms;
using Eto.Drawing;

namespace Slouch
{
    public class MainForm : Form
    {
        public MainForm()
        {
            container.RegisterSingleton<ResourceLoader, SlackResourceLoader>();
            container.RegisterSingleton<MessageService, SlackMessageService>();
            container.RegisterSingleton<AuthService, DebugSlackAuthService>();
            
            this.Content = new ProgressPanel();
            var channels = new ChannelList();
            container.GetInstance<MessageService>().Connected += (open) => Application.Instance.AsyncInvoke(() => this.Content = channels);
        }
        
        static SimpleInjector.Container container{get;} = new SimpleInjector.Container();
        public static SimpleInjector.Container di()
        {
            return MainForm.container;
        }
    }
}
