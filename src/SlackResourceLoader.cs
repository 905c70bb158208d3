/*
 * Fills the icon-loader role by returning null for every icon, so the send button shows no image.
 */
using Eto.Drawing;
using Eto.Forms;

using System.Net.Http;

namespace Slouch
{
    class SlackResourceLoader : ResourceLoader
    {
        public SlackResourceLoader()
        {
        }

        public Icon LoadIcon (Icons icon)
        {
            return null;
        }
    }
}
