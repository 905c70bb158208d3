/*
 * Provides a fixed-size placeholder panel that shows a loading label.
 */
using Eto.Forms;

namespace Slouch
{
    public class ProgressPanel : Panel
    {
        public ProgressPanel()
        {
            Content = new Label() { Width = 500, Height = 300, Text = "Loading..." };
        }
    }
}
