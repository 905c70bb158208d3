/*
 * Wraps a WebSocket connection to Slack, sending channel messages and routing incoming JSON to
 * registered SlackChannel objects. Each outgoing message records its id in replyMap and increments
 * pending. While pending is positive, each incoming frame is first tried as a reply to one of
 * those messages and goes to that channel's HandleReply. Other frames of type message go to the
 * channel registered under their channel id through HandleMessage. Registration, reply tracking
 * and dispatch share one lock on the instance, because socket callbacks and callers may run on
 * different threads.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using WebSocket4Net;

namespace Slouch
{
    public class SlackSocket
    {
        WebSocket ws;
        /// <summary>
        /// Maps a channel id to the object that receives that channel's messages.
        /// </summary>
        Dictionary<string, SlackChannel> channelReg = new Dictionary<string, SlackChannel>();
        /// <summary>
        /// Maps an outgoing message id to the channel that sent it.
        /// </summary>
        Dictionary<int, SlackChannel> replyMap = new Dictionary<int, SlackChannel>();
        /// <summary>
        /// Counts sent messages whose reply has not yet been matched.
        /// </summary>
        int pending = 0;

        public SlackSocket (string url)
        {
            ws = new WebSocket(url);
            Console.WriteLine(url);
            ws.Opened += (sender, e) => { Console.WriteLine(e.ToString()); };
            ws.Closed += (sender, e) => { Console.WriteLine(e.ToString()); };
            ws.Error += (sender, e) => { Console.WriteLine(e.Exception.Message); };
            ws.MessageReceived += Ws_MessageReceived;
        }

        void Ws_MessageReceived(object sender, MessageReceivedEventArgs e)
        {
            Console.WriteLine(e.Message);
            // Parsing runs outside the lock, and JObject.Parse throws on text that is not a JSON
            // object.
            JObject json = JObject.Parse(e.Message);
            lock (this)
            {
                // A frame with no reply_to, or an id missing from replyMap, throws here and is
                // swallowed, then falls through to normal handling. Example: with pending at 1, a
                // frame with reply_to 5 and 5 in replyMap calls HandleReply(5, json), and pending
                // drops to 0.
                if (pending > 0)
                {
                    try
                    {
                        int msgId = json["reply_to"].Value<int>();
                        SlackChannel channel = replyMap[msgId];
                        channel.HandleReply(msgId, json);
                        pending--;
                        return;
                    }
                    catch { }
                }
                // Non-message events and messages for channels not registered are dropped silently.
                if ((string)json["type"] != "message") return;

                if (!channelReg.ContainsKey((string)json["channel"])) return;

                channelReg[(string)json["channel"]].HandleMessage(json);
            }
        }

        public void Connect()
        {
            // Sets the process-wide ServicePointManager callback before opening; it accepts a
            // certificate only when no SSL policy errors are reported.
            System.Net.ServicePointManager.ServerCertificateValidationCallback = ValidateCert;
            ws.Open();
        }

        static bool ValidateCert(object sender
            , System.Security.Cryptography.X509Certificates.X509Certificate certificate
            , System.Security.Cryptography.X509Certificates.X509Chain chain
            , System.Net.Security.SslPolicyErrors sslPolicyErrors)
        {
            return sslPolicyErrors == System.Net.Security.SslPolicyErrors.None;
        }

        internal void RegisterChannel(string channelid, SlackChannel channel)
        {
            lock (this)
            {
                // Registering an id again replaces the earlier channel.
                channelReg[channelid] = channel;
            }
        }

        internal void UnregisterChannel(string channelid)
        {
            lock (this)
            {
                // Removing an id that is not registered does nothing.
                channelReg.Remove(channelid);
            }
        }

        /// <summary>
        /// The caller supplies msgId, which also keys replyMap, so reusing an id while its reply is
        /// still pending overwrites the earlier mapping.
        /// </summary>
        internal void SendMessage(int msgId, string channelId, string text)
        {
            // The id set here is what the receive handler later matches against an incoming
            // reply_to.
            JObject res = new JObject();
            res.Add("id", msgId);
            res.Add("type", "message");
            res.Add("channel", channelId);
            res.Add("text", text);

            // pending is raised before Send, so a reply arriving very quickly finds it.
            lock (this)
            {
                // Throws KeyNotFoundException if the channel is not registered, before anything is
                // sent.
                replyMap[msgId] = channelReg[channelId];
                pending++;
            }
            // The send runs outside the lock, so the receive handler is not held up while it runs.
            ws.Send(res.ToString());
        }
    }
}
