/*
 * Maps an entry of the Icons enumeration to a loaded icon; Send is the only entry.
 */
using Eto.Drawing;

namespace Slouch
{
	public enum Icons {
		Send
	}

	public interface ResourceLoader {
		Icon LoadIcon(Icons icon);
	}
}
