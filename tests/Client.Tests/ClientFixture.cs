/*
 * Launches a separate service process on a free loopback port, reads the user tokens it prints,
 * then starts the client's MainForm on its own STA UI thread and blocks until the form's content
 * has become a ChannelList. The process's output is collected under a lock so tests can inspect
 * its request log. UI runs a function on the form's thread and WaitFor polls a condition for up to
 * 20 seconds. Dispose kills the process.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using Eto.Forms;
using Newtonsoft.Json.Linq;
using Slouch;

namespace Client.Tests
{
    /// <summary>
    /// Starts the stand-in service and the client's MainForm on the stand-in platform, on a UI
    /// thread of their own, and waits until the client has connected. The client's container is
    /// static, so one MainForm serves every test.
    /// </summary>
    public class ClientFixture : IDisposable
    {
        readonly Process service;
        /// <summary>
        /// Lines arrive on another thread through OutputDataReceived, so every access locks this
        /// list, and Output hands out a copy.
        /// </summary>
        readonly List<string> output = new List<string>();

        public string Url { get; }
        public Dictionary<string, string> Tokens { get; } = new Dictionary<string, string>();
        public MainForm Form { get; private set; }
        public Control FirstContent { get; private set; }
        public List<string> TabsAtConnect { get; }

        public ClientFixture()
        {
            // Binding to port 0 lets the operating system choose a free port, and the listener is
            // stopped again so the service process can bind that port itself.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            Url = "http://127.0.0.1:" + port;
            var server = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "../../../../../stubs/SlackServer/bin/Debug/net10.0/SlackServer.dll");
            service = Process.Start(new ProcessStartInfo("dotnet", server + " " + port) { UseShellExecute = false, RedirectStandardOutput = true });
            service.OutputDataReceived += (sender, e) => { lock (output) output.Add(e.Data); };
            service.BeginOutputReadLine();
            // Tokens are read only after a line starting with "listening" appears, and only from
            // lines already collected by then. Each line is split on spaces, and its third and
            // fourth words become key and value, so "token a b c" maps b to c.
            WaitFor(() => Output.Any(line => line.StartsWith("listening")));
            foreach (var line in Output.Where(line => line.StartsWith("token ")).Select(line => line.Split(' ')))
                Tokens[line[2]] = line[3];

            // This is set before the UI thread creates MainForm.
            Environment.SetEnvironmentVariable("SLACK_URL", Url);
            var ui = new Thread(() =>
            {
                var app = new Application(new EtoWinForms.WinFormsPlatform());
                Form = new MainForm();
                // FirstContent is captured before app.Run, so a test can see what the form showed
                // before it connected.
                FirstContent = Form.Content;
                app.Run(Form);
            });
            // WinForms needs an STA thread, and as a background thread it does not keep the test
            // process alive.
            ui.SetApartmentState(ApartmentState.STA);
            ui.IsBackground = true;
            ui.Start();
            // Form is assigned on the UI thread, so this poll waits for that assignment. The next
            // wait reads Content through UI because the control must be read on its own thread.
            WaitFor(() => Form != null);
            WaitFor(() => UI(() => Form.Content is ChannelList));
            // The snapshot is taken right after connecting, so tests that later open or close tabs
            // do not change it.
            TabsAtConnect = UI(() => Form.Children.OfType<TabControl>().Single().Pages.Select(p => p.Text).ToList());
        }

        public string[] Output
        {
            get { lock (output) return output.ToArray(); }
        }

        /// <summary>
        /// Invoke runs func on the UI thread and blocks until it returns, which is why tests wrap
        /// void actions in lambdas that return 0.
        /// </summary>
        public static T UI<T>(Func<T> func) => Application.Instance.Invoke(func);

        public static void WaitFor(Func<bool> condition)
        {
            var end = DateTime.Now.AddSeconds(20);
            // The condition is checked before the deadline, then every 50 ms, and a
            // TimeoutException is thrown once 20 seconds pass.
            while (!condition())
            {
                if (DateTime.Now > end)
                    throw new TimeoutException();
                Thread.Sleep(50);
            }
        }

        /// <summary>
        /// Calls the service's Web API, as the given user.
        /// </summary>
        public JObject Call(string user, string method, string query = "")
        {
            // The query is appended after the token, so it must start with "&". An unknown user
            // throws KeyNotFoundException from Tokens.
            using (var web = new WebClient())
                return JObject.Parse(web.DownloadString(Url + "/api/" + method + "?token=" + Tokens[user] + query));
        }

        public void Dispose()
        {
            service.Kill();
        }
    }
}
