/*
 * Wraps one Slack channel, group or direct message for the chat UI. Incoming messages arrive
 * through HandleMessage, are stored by timestamp and raised as NewMessage. An outgoing message
 * gets a numeric id and is shown unconfirmed at once, then HandleReply matches the reply id and
 * confirms it. OpenChannel and CloseChannel update the socket registration and then call the
 * matching Web API method with a token from the auth service. HTTP failures are only written to
 * the console.
 */
using System.Net.Http;
using Eto.Drawing;
using Eto.Forms;

using System;
using System.Collections.Generic;
using System.Globalization;
using Newtonsoft.Json.Linq;
using Slouch.SlackAPI;

namespace Slouch
{
    class SlackChannel : IChannel
    {
        Channel channel;
        SlackSocket socket;
        /// <summary>
        /// Both services are resolved from the container at construction, so they must be
        /// registered before any channel is created.
        /// </summary>
        private AuthService auth = MainForm.di ().GetInstance<AuthService>();
        private MessageService msgs = MainForm.di ().GetInstance<MessageService>();

        private HttpClient client;

        /// <summary>
        /// Static, so ids are shared by every channel on the socket and count up from 0.
        /// </summary>
        static int nextMessageId = 0;
        /// <summary>
        /// Sent messages waiting for confirmation, keyed by the id given to the socket.
        /// </summary>
        private Dictionary<int, SlackMessage> localMessages = new Dictionary<int, SlackMessage> ();
        /// <summary>
        /// Messages keyed by their server timestamp, parsed as a double.
        /// </summary>
        private Dictionary<double, SlackMessage> messageList = new Dictionary<double, SlackMessage>();

        public SlackChannel (Channel channel, SlackSocket socket)
        {
            this.channel = channel;
            this.socket = socket;

            client = new HttpClient ();
            client.BaseAddress = new Uri (SlackMessageService.SlackUrl);
            // The name gets a prefix by type: "#" for channels, "+" for groups, and "@" plus the
            // user's name for IMs. Any other type leaves it null.
            switch (channel.GetChannelType ()) {
            case Channel.ChannelType.SlackChannel:
                ChannelName = "#" + channel.name;
                break;
            case Channel.ChannelType.SlackGroup:
                ChannelName = "+" + channel.name;
                break;
            case Channel.ChannelType.SlackIM:
                ChannelName = "@" + msgs.getUserName (channel.user);
                break;
            }
        }

        internal void HandleMessage (JObject msg)
        {
            // An unknown user id gives an empty name.
            string user = msgs.getUserName((string)msg ["user"]);
            // Invariant culture keeps the "." as the decimal point, so "1405894322.002768" parses
            // to 1405894322.002768 whatever the locale.
            double ts = Double.Parse ((string)msg ["ts"], CultureInfo.InvariantCulture);
            IMessage message = SlackMessage.fromText (user, (string)msg ["text"]);
            // A message with the same timestamp replaces the earlier entry.
            messageList [ts] = (SlackMessage)message;
            NewMessage (message);
        }
        
        internal void HandleUpdate (double ts, JObject msg)
        {

        }

        internal void HandleReply (int reply_to, JObject msg)
        {
            // reply_to must be an id this instance issued in SendMessage. The message is filed
            // under the server timestamp, then its panel is enabled.
            SlackMessage message = localMessages [reply_to];
            double ts = Double.Parse ((string)msg ["ts"], CultureInfo.InvariantCulture);
            messageList [ts] = message;

            message.Confirm ();
        }

        public event MessageEvent NewMessage;

        public async void OpenChannel()
        {
            // Registering with the socket first lets messages for this id reach HandleMessage.
            socket.RegisterChannel (channel.id, this);
            string method, param, id;
            // Groups are opened by channel id, IMs by user id, and anything else is joined by
            // name.
            switch (channel.GetChannelType()) {
            case Channel.ChannelType.SlackGroup:
                method = "groups.open";
                param = "channel";
                id = channel.id;
                break;
            case Channel.ChannelType.SlackIM:
                method = "im.open";
                param = "user";
                id = channel.user;
                break;
            default:
                method = "channels.join";
                param = "name";
                id = channel.name;
                break;
            }
            var token = await auth.getAuthToken ();
            try {
                HttpResponseMessage response = await client.GetAsync (string.Format("/api/{0}?token={1}&{2}={3}", method, token, param, id));
                // Throws HttpRequestException on a non-success status, which the catch below logs.
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException e) {
                Console.WriteLine (e.Message);
            }
        }

        public async void CloseChannel()
        {
            // Unregistering first stops further messages for this id from being routed here.
            socket.UnregisterChannel (channel.id);
            string method;
            switch (channel.GetChannelType()) {
            case Channel.ChannelType.SlackGroup:
                method = "groups.leave";
                break;
            case Channel.ChannelType.SlackIM:
                method = "im.close";
                break;
            default:
                method = "channels.leave";
                break;
            }
            var token = await auth.getAuthToken ();
            try {
                HttpResponseMessage response = await client.GetAsync (string.Format ("/api/{0}?token={1}&channel={2}", method, token, channel.id));
                response.EnsureSuccessStatusCode();
            }
            catch (HttpRequestException e) {
                Console.WriteLine (e.Message);
            }
        }

        public void SendMessage(string text)
        {
            // Shown under the user's own name with confirmed set to false, so the panel stays
            // disabled until HandleReply.
            IMessage message = SlackMessage.fromText (msgs.getSelf (), text, false);
            // Post-increment, so the first message sent gets id 0.
            var msgId = nextMessageId++;
            localMessages [msgId] = (SlackMessage)message;
            socket.SendMessage (msgId, channel.id, text);
            NewMessage (message);
        }

        public string ChannelName { get; private set; }

        public string ChannelId
        {
            get { return channel.id; }
        }

        /// <summary>
        /// Channels show their topic, groups their purpose, and IMs a sentence built from the
        /// channel name.
        /// </summary>
        public string Topic {
            get { 
                switch (channel.GetChannelType ()) {
                case Channel.ChannelType.SlackChannel:
                    return channel.topic.value;
                case Channel.ChannelType.SlackGroup:
                    return channel.purpose.value;
                case Channel.ChannelType.SlackIM:
                    return string.Format ("Private message with {0}", ChannelName);
                default:
                    return "";
                }
            }
        }
    }
}
