/*
 * Declares the contracts the UI builds on: a channel that opens, closes and sends text, and a
 * service that connects, lists channels as key and display pairs, resolves ids to channels and
 * user names, and raises connect and channel open or close events.
 */
using System.Collections.Generic;
using Eto.Forms;

namespace Slouch
{
    /// <summary>
    /// Carries the channels already open at connect time, which ChannelList turns into tabs.
    /// </summary>
    public delegate void ConnectEvent(List<IChannel> openChannels);

    public delegate void OpenChannelEvent(IChannel channel);

    public delegate void CloseChannelEvent(IChannel channel);

    public interface IChannel
    {
        string ChannelName { get; }
        string ChannelId { get; }
        string Topic { get; }

        void OpenChannel();
        void CloseChannel();
        void SendMessage(string text);

        event MessageEvent NewMessage;
    }

    public interface MessageService
    {
        /// <summary>
        /// ChannelList passes the key of a getChannelList entry here.
        /// </summary>
        IChannel getChannel(string channelId);
        IDictionary<string,string> getChannelList();

        event ConnectEvent Connected;
        void Connect();

        string getUserName(string id);

        string getSelf();

        event OpenChannelEvent ChannelOpened;
        event CloseChannelEvent ChannelClosed;
    }

    
}
