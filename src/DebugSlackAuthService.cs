/*
 * Gets an API token by showing the web sign-in page in a window on the UI thread. When navigation
 * reaches a path ending in "/messages", the window is hidden, the token is read from the loaded
 * page by script, and the window is closed. getAuthToken returns a task that loops until the
 * Closed handler clears the wait flag under a lock on this instance.
 */
using System;
using System.Threading.Tasks;

using Eto.Forms;
using Eto.Drawing;

namespace Slouch
{
    public class DebugSlackAuthService : AuthService
    {
        public DebugSlackAuthService() : base()
        {
            Application.Instance.AsyncInvoke(() => {
                bool readTS = false;
                var webview = new WebView {
                    Width = 800,
                    Height = 600,
                    Url = new Uri(SlackMessageService.SlackUrl + "/signin")
                };
                var window = new Form() {
                    Content = webview
                };
                webview.DocumentLoading += (sender, e) => {
                    // Set again on every navigation, so a later page with a different path resets
                    // the flag.
                    readTS = e.Uri.AbsolutePath.EndsWith("/messages");
                    if (readTS) {
                        window.Visible = false;
                    }
                };
                webview.DocumentLoaded += (sender, e) => {
                    if (readTS) {
                        token = webview.ExecuteScript("return window.TS.modules.model.api_token");
                        window.Close();
                    }
                };
                window.Closed += (sender, e) => {
                    lock(this) {
                        wait = false;
                    }
                };
                window.Show();
            });
        }

        private string token;
        private bool wait = true;

        private bool spinlock()
        {
            lock (this) {
                return wait;
            }
        }

        public Task<string> getAuthToken ()
        {
            return Task<string>.Factory.StartNew( () => {
                while (spinlock()) ;
                return token;
            });
        } 
    }
}
