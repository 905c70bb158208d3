/*
 * Shows a list of channels beside a tab control and opens one chat tab per chosen channel. The
 * constructor builds the layout, wires the list's selection handler and the service's Connected
 * handler, and calls Connect last, so the handler is attached before Connect could raise
 * Connected. On Connected, the UI-thread work refills the list from getChannelList and adds a tab
 * for each channel the service reports open. A tab is tied to its list entry through the page Tag,
 * which holds the channel id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Eto.Forms;
using Eto.Drawing;

namespace Slouch
{
    public class ChannelList : Panel
    {
        ListBox channelList;
        TabControl tabs;
        MessageService msgs = MainForm.di().GetInstance<MessageService>();

        public ChannelList()
        {
            this.MinimumSize = new Size(500, 300);
            var layout = new TableLayout(3, 1);

            channelList = new ListBox();
            tabs = new TabControl();

            channelList.Width = 200;
            layout.Add(channelList, 0, 0, false, true);
            layout.Add(tabs,1, 0, true, true);
            
            Content = layout;
            channelList.SelectedKeyChanged += (object sender, EventArgs e) =>
            {
                // A cleared selection opens nothing.
                if (channelList.SelectedKey == null) return;
                // If a tab for the selected channel exists it is only brought forward; the match
                // relies on OpenChannelTab storing the channel id in Tag.
                foreach (var page in tabs.Pages)
                    if (page.Tag.ToString() == channelList.SelectedKey)
                    {
                        tabs.SelectedPage = page;
                        return;
                    }

                // Otherwise the channel is resolved by id, and a new tab is added and selected.
                IChannel c = msgs.getChannel(channelList.SelectedKey);
                var pg = OpenChannelTab(c);
                tabs.Pages.Add(pg);
                tabs.SelectedPage = pg;
            };

            msgs.Connected += (List<IChannel> openChannels) =>
                {
                    // The handler may run off the UI thread, so control updates are queued through
                    // AsyncInvoke.
                    Application.Instance.AsyncInvoke(() =>
                        {
                            var c = msgs.getChannelList();
                            // Each entry's Key becomes the item key that is later passed to
                            // getChannel, and its Value becomes the visible text.
                            channelList.DataStore = new ListItemCollection(
                                c.Select(x => new ListItem { Key = x.Key, Text = x.Value }));

                            // Tabs are added for channels already open, but none is selected and
                            // the list selection stays as it was.
                            foreach (IChannel ch in openChannels)
                            {
                                var pg = OpenChannelTab(ch);
                                tabs.Pages.Add(pg);
                            }
                        });
                };
            msgs.Connect();
        }

        private TabPage OpenChannelTab(IChannel channel) 
        {
            var panel = new ChatPanel(channel);
            // Tag carries the channel id so the selection handler can find this page again.
            TabPage page = new TabPage() { Text = channel.ChannelName, Content = panel, Tag = channel.ChannelId };
            panel.CloseButton.Click += (object sender, EventArgs e) =>
                {
                    // The page is removed from the tabs before the panel itself is closed.
                    tabs.Pages.Remove(page);
                    panel.Close(null, null);
                };
            return page;
        }
    }
}
