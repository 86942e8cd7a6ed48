// Stand-in for Unity's UI and event system.
namespace UnityEngine.UI
{
    public class Image : Component { public Sprite sprite; }
    public class Text : Component { public string text; }
}

namespace UnityEngine.EventSystems
{
    public interface IEventSystemHandler { }
}
