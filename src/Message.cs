/*
 * Defines a message that renders itself as a panel, and the event signature for delivering one.
 */
using Eto.Drawing;
using Eto.Forms;

namespace Slouch
{
    public delegate void MessageEvent(IMessage sender);

    public interface IMessage
    {
        Panel getPanel();
    }
}
