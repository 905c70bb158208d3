/*
 * Drives the client's MainForm through the shared ClientFixture. Tests select conversations in its
 * ListBox, raise key and click events on the WinForms controls behind the Eto controls, and check
 * the tabs together with the service's request log or its rtm.start state. Every read or write of
 * a control goes through UI. Escaped creates a channel by reflection, gives it an HttpClient whose
 * handler always answers 500, and captures whatever an async void method throws using a custom
 * SynchronizationContext.
 */
using System;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Reflection;
using System.Threading;
using System.Threading.Tasks;
using Eto.Forms;
using Slouch;
using Slouch.SlackAPI;
using Xunit;
using static Client.Tests.ClientFixture;
using swf = System.Windows.Forms;

namespace Client.Tests
{
    /// <summary>
    /// The jobs of the client, run through its MainForm against the stand-in service. Each test
    /// selects what it needs first, so the tests hold in any order.
    /// </summary>
    public class JobTests : IClassFixture<ClientFixture>
    {
        readonly ClientFixture client;

        public JobTests(ClientFixture client)
        {
            this.client = client;
        }

        /// <summary>
        /// Single throws if the form holds no ListBox or more than one, and the same applies to the
        /// TabControl below.
        /// </summary>
        ListBox List => client.Form.Children.OfType<ListBox>().Single();
        TabControl Tabs => client.Form.Children.OfType<TabControl>().Single();

        /// <summary>
        /// Selects the conversation in the list and returns its tab.
        /// </summary>
        TabPage Open(string id)
        {
            return UI(() =>
            {
                // Clearing the selection first makes selecting id a change even when it is already
                // selected.
                List.SelectedIndex = -1;
                List.SelectedKey = id;
                return Tabs.SelectedPage;
            });
        }

        /// <summary>
        /// Only service log lines starting with "&lt;- GET" count, and text is matched anywhere in
        /// the line, for example a request path with its query.
        /// </summary>
        bool Logged(string text) => client.Output.Any(line => line.StartsWith("<- GET") && line.Contains(text));

        bool IsOpen(string id) =>
            client.Call("alice", "rtm.start").Properties().Where(p => p.Value is Newtonsoft.Json.Linq.JArray)
                .SelectMany(p => p.Value).Single(c => (string)c["id"] == id)["is_open"].ToObject<bool>();

        /// <summary>
        /// The messages in a tab, as sender and text.
        /// </summary>
        static string[] Messages(TabPage page) => UI(() =>
            page.Children.OfType<Label>().Select(name => name.Text + ": " + name.Parent.Children.OfType<TextArea>().Single().Text).ToArray());

        static void KeyUp(TextArea box, swf.Keys keys) =>
            typeof(swf.Control).GetMethod("OnKeyUp", BindingFlags.NonPublic | BindingFlags.Instance)
                .Invoke(box.ControlObject, new object[] { new swf.KeyEventArgs(keys) });

        /// <summary>
        /// Runs the call on a fresh #general whose service answers every request with HTTP 500, and
        /// returns what escaped the call once it has finished.
        /// </summary>
        static Exception Escaped(Action<IChannel> call)
        {
            // The type is looked up by name in the Slouch assembly and built from a Channel with
            // id C001 and a socket aimed at port 1 on loopback.
            var type = typeof(SlackSocket).Assembly.GetType("Slouch.SlackChannel");
            var channel = (IChannel)Activator.CreateInstance(type, new Channel { id = "C001", name = "general" }, new SlackSocket("ws://127.0.0.1:1/"));
            // The private client field is replaced, so every HTTP request from this channel gets a
            // 500 response from FailingHandler.
            type.GetField("client", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(channel, new HttpClient(new FailingHandler()) { BaseAddress = new Uri("http://127.0.0.1:1") });
            var context = new RecordingContext();
            var previous = SynchronizationContext.Current;
            // An async void method captures the current context when it starts. It reports its
            // start and end to that context and posts any exception it throws there.
            SynchronizationContext.SetSynchronizationContext(context);
            try { call(channel); }
            finally { SynchronizationContext.SetSynchronizationContext(previous); }
            // This waits up to 20 seconds for OperationCompleted. Escaped stays null if nothing
            // was thrown.
            Assert.True(context.Completed.Wait(20000));
            return context.Escaped;
        }

        class FailingHandler : HttpMessageHandler
        {
            protected override Task<HttpResponseMessage> SendAsync(HttpRequestMessage request, CancellationToken cancel) =>
                Task.FromResult(new HttpResponseMessage(HttpStatusCode.InternalServerError));
        }

        /// <summary>
        /// Runs what an async void method posts at once and keeps what it throws.
        /// </summary>
        class RecordingContext : SynchronizationContext
        {
            public Exception Escaped;
            public readonly ManualResetEventSlim Completed = new ManualResetEventSlim();

            public override void Post(SendOrPostCallback callback, object state)
            {
                // The callback runs inline on the posting thread rather than being queued. If more
                // than one exception is thrown, the last one is kept.
                try { callback(state); }
                catch (Exception e) { Escaped = e; }
            }

            public override void OperationCompleted() => Completed.Set();
        }

        [Fact]
        public void StartShowsLoadingUntilConnected()
        {
            // FirstContent was captured before the form connected, so it still holds the loading
            // panel, while Content has since become the ChannelList.
            var progress = Assert.IsType<ProgressPanel>(client.FirstContent);
            Assert.Equal("Loading...", UI(() => ((Label)progress.Content).Text));
            Assert.IsType<ChannelList>(UI(() => client.Form.Content));
        }

        [Fact]
        public async Task SignInReadsTheTokenAndClosesTheWindow()
        {
            var token = await MainForm.di().GetInstance<AuthService>().getAuthToken();
            Assert.Equal(client.Tokens["alice"], token);
            // Both the /signin and /messages requests must appear in the log, and no window may
            // still hold a WebView.
            Assert.True(Logged("/signin") && Logged("/messages"));
            Assert.DoesNotContain(UI(() => Application.Instance.Windows.ToList()), w => w.Content is WebView);
        }

        [Fact]
        public async Task SignInClosedEarlyLeavesNoToken()
        {
            var auth = UI(() => new DebugSlackAuthService());
            // The newest WebView window is closed before the token is awaited, so getAuthToken
            // must complete with null.
            UI(() => { Application.Instance.Windows.Last(w => w.Content is WebView).Close(); return 0; });
            Assert.Null(await auth.getAuthToken());
        }

        [Fact]
        public void ConnectListsEveryConversationAndTabsTheOpenOnes()
        {
            // The list keys ids to display names: "#" for channels, "+" for groups and "@" for
            // direct messages. Only #general and +planning had tabs at connect.
            var items = UI(() => List.DataStore.Cast<IListItem>().ToDictionary(i => i.Key, i => i.Text));
            Assert.Equal("#general", items["C001"]);
            Assert.Equal("#random", items["C002"]);
            Assert.Equal("+planning", items["G001"]);
            Assert.Equal("@bob", items["D001"]);
            Assert.Equal(new[] { "#general", "+planning" }, client.TabsAtConnect);
            Assert.True(Logged("/api/rtm.start?token=" + client.Tokens["alice"]));
            Assert.Contains(client.Output, line => line == "ws#1 U001 open");
        }

        [Fact]
        public void OpeningEachKindShowsItsTopicAndTellsTheService()
        {
            // Each row gives an id, the expected tab title, the expected topic in the tab's first
            // TextArea, and the request expected in the log.
            var kinds = new[]
            {
                new[] { "C001", "#general", "Company-wide announcements", "channels.join?token=" + client.Tokens["alice"] + "&name=general" },
                new[] { "G001", "+planning", "Planning the launch", "groups.open?token=" + client.Tokens["alice"] + "&channel=G001" },
                new[] { "D001", "@bob", "Private message with @bob", "im.open?token=" + client.Tokens["alice"] + "&user=U002" },
            };
            foreach (var kind in kinds)
            {
                var page = Open(kind[0]);
                Assert.Equal(kind[1], UI(() => page.Text));
                Assert.Equal(kind[2], UI(() => page.Children.OfType<TextArea>().First().Text));
                // The request is awaited because it can reach the log after the tab is already
                // shown.
                WaitFor(() => Logged(kind[3]));
                Assert.True(IsOpen(kind[0]));
            }
            Open("C001");
            // Opening D001 again after switching away must reuse its tab, leaving exactly one @bob
            // page.
            Assert.Equal("@bob", UI(() => Open("D001").Text));
            Assert.Single(UI(() => Tabs.Pages.Where(p => p.Text == "@bob").ToList()));
            // OpenChannel against a service that always answers 500 must not let any exception
            // escape its async void body.
            Assert.Null(Escaped(channel => channel.OpenChannel()));
        }

        [Fact]
        public void SendShowsTheMessageAndTheReplyEnablesIt()
        {
            var page = Open("C001");
            var box = UI(() => page.Children.OfType<TextArea>().Last());
            // With the caret after "a", Shift+Enter inserts a newline at the caret instead of
            // sending.
            UI(() => { box.Text = "ab"; box.CaretIndex = 1; KeyUp(box, swf.Keys.Enter | swf.Keys.Shift); return 0; });
            Assert.Equal("a\nb", UI(() => box.Text));

            // Enter alone sends the text and empties the box.
            UI(() => { box.Text = "sent with enter"; KeyUp(box, swf.Keys.Enter); return 0; });
            Assert.Equal("", UI(() => box.Text));
            UI(() => { box.Text = "sent with the button"; return 0; });
            // The send button is the only Button in the tab whose text is empty.
            var send = UI(() => page.Children.OfType<Button>().Single(b => b.Text == ""));
            UI(() => { ((swf.Button)send.ControlObject).PerformClick(); return 0; });
            WaitFor(() => Messages(page).Contains("alice: sent with the button"));
            Assert.Contains("alice: sent with enter", Messages(page));
            Assert.Contains(client.Output, line => line.Contains("-> {\"ok\":true,\"reply_to\":") && line.Contains("\"text\":\"sent with enter\""));
            // The wait ends once every sender label's grandparent is enabled.
            WaitFor(() => UI(() => page.Children.OfType<Label>().All(name => name.Parent.Parent.Enabled)));
        }

        [Fact]
        public void ReceiveShowsMessagesOnlyForOpenedConversations()
        {
            var page = Open("C001");
            // C002 is posted first and is never opened. After the C001 message appears, neither
            // its text nor a #random tab may exist.
            client.Call("bob", "chat.postMessage", "&channel=C002&text=never+opened");
            client.Call("bob", "chat.postMessage", "&channel=C001&text=hello+alice");
            WaitFor(() => Messages(page).Contains("bob: hello alice"));
            Assert.DoesNotContain(UI(() => client.Form.Children.OfType<TextArea>().Select(t => t.Text).ToList()), text => text == "never opened");
            Assert.DoesNotContain(UI(() => Tabs.Pages.Select(p => p.Text).ToList()), text => text == "#random");
        }

        [Fact]
        public void ClosingEachKindRemovesTheTabAndTellsTheService()
        {
            var kinds = new[]
            {
                new[] { "C001", "#general", "channels.leave" },
                new[] { "G001", "+planning", "groups.leave" },
                new[] { "D001", "@bob", "im.close" },
            };
            foreach (var kind in kinds)
            {
                var page = Open(kind[0]);
                // Each close goes through the native button's PerformClick, so the same click path
                // as a user runs.
                var close = UI(() => ((ChatPanel)page.Content).CloseButton);
                UI(() => { ((swf.Button)close.ControlObject).PerformClick(); return 0; });
                Assert.DoesNotContain(UI(() => Tabs.Pages.ToList()), p => p.Text == kind[1]);
                // The expected request is the method for that kind, alice's token and "&channel="
                // followed by the id.
                WaitFor(() => Logged(kind[2] + "?token=" + client.Tokens["alice"] + "&channel=" + kind[0]));
                Assert.False(IsOpen(kind[0]));
            }
            // CloseChannel against the failing service must also not let an exception escape.
            Assert.Null(Escaped(channel => channel.CloseChannel()));
        }

        [Fact]
        public void UnknownUserHasAnEmptyName()
        {
            var messages = MainForm.di().GetInstance<MessageService>();
            // A known id gives the user's name, and an id the client does not know gives an empty
            // string rather than null or an exception.
            Assert.Equal("bob", messages.getUserName("U002"));
            Assert.Equal("", messages.getUserName("U999"));
        }
    }
}
