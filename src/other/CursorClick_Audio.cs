/*
 * An empty subclass of ui.UiEvent; all of its behaviour comes from the base class.
 */
using game;

namespace other
{
    public class CursorClick_Audio : ui.UiEvent
    {
    }
}
