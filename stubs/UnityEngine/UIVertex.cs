// Stand-in for the engine's UIVertex, written from this project's calls; not the engine's code.
namespace UnityEngine
{
    public struct UIVertex
    {
        public Vector2 position;
        public Color color;

        public static UIVertex simpleVert
        {
            get { return new UIVertex { color = Color.white }; }
        }
    }
}
