// Stand-in for the engine's UI Text, written from this project's calls; not the engine's code.
namespace UnityEngine.UI
{
    public class Text : Graphic
    {
        public string text = "";
        public int fontSize = 14;
    }
}
