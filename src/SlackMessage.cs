/*
 * Holds one chat message as an Eto panel, with the sender's name above a read-only text area.
 * fromText builds the panel, disabled when confirmed is false, and Confirm enables it later.
 * Update takes over another message's panel.
 */
using Eto.Drawing;
using Eto.Forms;

namespace Slouch
{
    class SlackMessage : IMessage
    {
        private Panel panel;

        public SlackMessage ()
        {
        }

        public void Update(SlackMessage message) {
            panel = message.panel;
        }

        public void Confirm() {
            panel.Enabled = true;
        }

        /// <summary>
        /// confirmed defaults to true, so received messages show enabled at once.
        /// </summary>
        public static IMessage fromText (string user, string text, bool confirmed = true)
        {
            var name = new Label {
                Text = user
            };
            var message = new TextArea {
                Text = text,
                ReadOnly = true
            };
            var layout = new DynamicLayout ();
            layout.BeginVertical (yscale: false);
            layout.Add (name, xscale: true);
            layout.Add (message, xscale: true);
            layout.EndVertical ();
            return new SlackMessage { 
                panel = new Panel {
                    Content = layout,
                    Enabled = confirmed
                }
            };
        }

        public Panel getPanel ()
        {
            return panel;
        }
    }
}
