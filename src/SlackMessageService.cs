/*
 * Connects by fetching a token, calling rtm.start over HTTP, and turning the JSON reply into an
 * RTM object. That object holds the socket URL, the users, and the channels, groups and IMs. Each
 * of these is wrapped in a SlackChannel, and all of them share one SlackSocket. Only those marked
 * open are passed to Connected, after the socket connects. Name and channel lookups read the
 * dictionaries built here, so they depend on Connect having finished.
 */
using System.Net.Http;

using Eto.Forms;
using Eto.Drawing;

using System;
using System.Linq;
using System.Collections;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using Slouch.SlackAPI;

namespace Slouch
{
    public class SlackMessageService : MessageService
    {
        /// <summary>
        /// The service's address, from the SLACK_URL environment variable.
        /// </summary>
        public static readonly string SlackUrl = Environment.GetEnvironmentVariable("SLACK_URL") ?? "https://slack.com";

        SlackSocket socket;
        RTM rtm;

        /// <summary>
        /// Resolved at construction, so an AuthService must be registered first.
        /// </summary>
        AuthService auth = MainForm.di().GetInstance<AuthService>();

        Dictionary<string, SlackChannel> channelList;
        Dictionary<string, User> userList;

        public SlackMessageService()
        {

        }

        public IChannel getChannel(string channelId)
        {
            return channelList[channelId];
        }

        public IDictionary<string, string> getChannelList()
        {
            // Maps each channel id to its display name, such as "#general".
            return channelList.ToDictionary(x => x.Key, x => x.Value.ChannelName);
        }

        public event ConnectEvent Connected;
        public async void Connect()
        {
            var client = new HttpClient();
            client.BaseAddress = new Uri (SlackUrl);

            string token = await auth.getAuthToken ();

            HttpResponseMessage response = await client.GetAsync (string.Format("/api/rtm.start?token={0}", token));
            response.EnsureSuccessStatusCode();

            string data = await response.Content.ReadAsStringAsync();
            rtm = JsonConvert.DeserializeObject<RTM>(data);
            socket = new SlackSocket (rtm.url);

            userList = rtm.users.ToDictionary (x => x.id);
            // Adds or replaces the current user's entry with one that holds only the name.
            userList [rtm.self.id] = new User { 
                name = rtm.self.name 
            };
                
            channelList = new Dictionary<string, SlackChannel>();
            var channels = new List<IChannel>();
            // Channels, groups and IMs share one dictionary keyed by id, so a later entry with the
            // same id replaces an earlier one.
            foreach (Channel chan in rtm.channels) {
                channelList [chan.id] = new SlackChannel (chan, socket);
                if (chan.is_open)
                    channels.Add (channelList [chan.id]);
            }
            foreach (Channel chan in rtm.groups) {
                channelList [chan.id] = new SlackChannel (chan, socket);
                if (chan.is_open)
                    channels.Add (channelList [chan.id]);
            }
            foreach (Channel chan in rtm.ims) {
                channelList [chan.id] = new SlackChannel (chan, socket);
                if (chan.is_open)
                    channels.Add (channelList [chan.id]);
            }

            // Connected only after every channel is built, so incoming messages can find their
            // channel.
            socket.Connect ();

            Connected(channels);
        }

        public string getUserName (string id)
        {
            // An unknown id gives an empty string instead of throwing.
            return userList.ContainsKey(id) ? userList [id].name : "";
        }

        public string getSelf ()
        {
            return rtm.self.name;
        }

        public event OpenChannelEvent ChannelOpened;
        public event CloseChannelEvent ChannelClosed;
    }
}
