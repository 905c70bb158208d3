/*
 * Builds the chat view for one channel: a read-only topic with a close button on top, a scrolling
 * message list in the middle, and a text box with a send button below. Incoming messages are added
 * on the UI thread by rebuilding the message table one row taller. The channel is opened only when
 * the panel loads. Sending passes the box's text to the channel and then clears the box.
 */
using System;

using Eto.Forms;
using Eto.Drawing;

namespace Slouch
{
    public class ChatPanel : Panel
    {
        private TextArea chatbox;
        private TableLayout messageList;
        private Scrollable scrollable;
        
        private IChannel channel;
        /// <summary>
        /// Resolved from the shared container when the panel is constructed, so a ResourceLoader
        /// must already be registered by then.
        /// </summary>
        private ResourceLoader rsrc = MainForm.di().GetInstance<ResourceLoader>();
        
        public ChatPanel(IChannel channel)
        {
            this.channel = channel;
            
            channel.NewMessage += NewMessage;
            
            LoadUI();
        }
        
        /// <summary>
        /// The panel attaches no Click handler to this button; the public Close method is there for
        /// callers to wire up.
        /// </summary>
        public Button CloseButton{get;private set;}

        private void SendMessage(object sender, EventArgs e)
        {
            // The sender is null when this is called from Text_KeyUp, so focus moves back to the
            // box only after a click that left the send button focused.
            Button b = sender as Button;
            if (b != null && b.HasFocus) {
                chatbox.Focus();
            }
            
            // Whatever the box holds, empty text included, is passed on before the box is cleared.
            channel.SendMessage(chatbox.Text);
            chatbox.Text = "";
        }

        private void NewMessage(IMessage msg)
        {
            // AsyncInvoke queues the work on the UI thread, because the event may be raised from a
            // network callback.
            Application.Instance.AsyncInvoke(() => {
                var controls = messageList.Controls;
                var size = messageList.Dimensions;
                // The table's dimensions are fixed, so a new one with one more row is built; for
                // example, a 1x3 table becomes 1x4, the old controls take rows 0 to 2, and the new
                // message goes in row 3.
                messageList = new TableLayout (size.Width, size.Height + 1);
                
                int index = 0;
                // Each old control goes into the next row from 0, in the order the old table lists
                // its controls.
                foreach (var control in controls) {
                    messageList.Add (control, 0, index++);
                }
                messageList.Add (msg.getPanel (), 0, size.Height, true, false);
                
                // Swapping the scrollable's content replaces the whole table in one step.
                scrollable.Content = messageList;
            });
        }

        public void Close(object sender, EventArgs e)
        {
            // This only tells the channel to close; removing the panel is left to the caller.
            channel.CloseChannel();
        }

        private void LoadUI()
        {
            MinimumSize = new Size (400, 300);

            var top = new TableLayout(2, 1);
            var topic = new TextArea () {
                Text = channel.Topic,
                ReadOnly = true,
                Wrap = true
            };
            CloseButton = new Button {
                Width = 50,
                Height = 50,
                Text = "close",
                Image = null
            };
            top.Add(topic, 0, 0, true, false);
            top.Add(CloseButton, 1, 0, false, false);

            scrollable = new Scrollable ();
            messageList = new TableLayout(1, 1);
            // An empty placeholder fills row 0, so the first message lands in row 1.
            messageList.Add(new Panel (), 0, 0, true, true);
            scrollable.Content = messageList;
            
            var send = new TableLayout (2, 1);
            // Return is not accepted here; Enter is handled in Text_KeyUp instead.
            chatbox = new TextArea {
                AcceptsReturn = false,
                AcceptsTab = false,
                Wrap = true,
                Size = new Size(-1, 60)
            };
            var sendButton = new Button {
                Text = "",
                Size = new Size(60, 60),
                Image = rsrc.LoadIcon(Icons.Send)
            };
            sendButton.Click += SendMessage;
            
            chatbox.KeyUp += Text_KeyUp;
            
            send.Add(chatbox, 0, 0, true, false);
            send.Add(sendButton, 1, 0, false, false);

            var layout = new TableLayout(1, 3);
            layout.Add(top, 0, 0, true, false);
            layout.Add(scrollable, 0, 1, true, true);
            layout.Add(send, 0, 2, true, false);
            Content = layout;
        }

        void Text_KeyUp(object sender, KeyEventArgs e)
        {
            if (e.Key != Keys.Enter) {
                return;
            }
            // Shift+Enter inserts a newline at the caret; plain Enter sends with a null sender, so
            // focus is not moved.
            if (e.Shift) {
                chatbox.Text = chatbox.Text.Insert (chatbox.CaretIndex, "\n");
            }
            else {
                SendMessage (null, null);
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            // OpenChannel is async void, so it returns before the join request finishes.
            channel.OpenChannel();
            base.OnLoad (e);
        }
    }
}
