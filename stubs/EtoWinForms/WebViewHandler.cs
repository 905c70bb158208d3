// Stands in for the Eto platform package over Windows Forms, which is not served here, and for a
// web browser, which Mono's Windows Forms lacks: the web view fetches each page itself, runs its
// inline scripts in Jint with `window` as the global object, and renders nothing.
using System;
using System.Net.Http;
using System.Text.RegularExpressions;
using System.Threading.Tasks;
using Eto.Forms;
using Jint;
using swf = System.Windows.Forms;

namespace EtoWinForms
{
    public class WebViewHandler : ControlHandler<swf.Panel, WebView, WebView.ICallback>, WebView.IHandler
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { AllowAutoRedirect = false });
        Engine engine = new Engine();
        Uri url;

        public Uri Url
        {
            get { return url; }
            set { Navigate(value); }
        }

        /// <summary>
        /// Follows redirects one hop at a time, telling Eto of each address before it is fetched.
        /// A web view whose window was closed stops.
        /// </summary>
        async void Navigate(Uri address)
        {
            string html;
            while (true)
            {
                url = address;
                var loading = new WebViewLoadingEventArgs(address, true);
                Application.Instance.Invoke(() =>
                {
                    if (Control.IsDisposed)
                        loading.Cancel = true;
                    else
                        Callback.OnDocumentLoading(Widget, loading);
                });
                if (loading.Cancel)
                    return;
                var response = await client.GetAsync(address).ConfigureAwait(false);
                if (response.Headers.Location == null)
                {
                    html = await response.Content.ReadAsStringAsync().ConfigureAwait(false);
                    break;
                }
                address = new Uri(address, response.Headers.Location);
            }
            Application.Instance.Invoke(() =>
            {
                if (Control.IsDisposed)
                    return;
                LoadHtml(html, address);
                Callback.OnDocumentLoaded(Widget, new WebViewLoadedEventArgs(address));
            });
        }

        public void LoadHtml(string html, Uri baseUri)
        {
            engine = new Engine();
            engine.Execute("var window = this;");
            foreach (Match script in Regex.Matches(html, @"<script[^>]*>(.*?)</script>", RegexOptions.Singleline | RegexOptions.IgnoreCase))
                engine.Execute(script.Groups[1].Value);
        }

        public string ExecuteScript(string script)
        {
            var result = engine.Evaluate("(function() {\n" + script + "\n})()");
            return result.IsNull() || result.IsUndefined() ? null : result.ToString();
        }

        public Task<string> ExecuteScriptAsync(string script) => Task.FromResult(ExecuteScript(script));

        public void GoBack() { }
        public void GoForward() { }
        public void Stop() { }
        public void Reload() { }
        public void ShowPrintDialog() { }
        public bool CanGoBack => false;
        public bool CanGoForward => false;
        public string DocumentTitle => "";
        public bool BrowserContextMenuEnabled { get; set; }
    }
}
