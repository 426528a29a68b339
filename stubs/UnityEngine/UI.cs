// Stand-in for Unity's UI: a text on the screen.
namespace UnityEngine.UI
{
    public class Text : Component
    {
        public string text;
    }
}
