// Stand-in for the engine's Rect, written from this project's calls; not the engine's code.
namespace UnityEngine
{
    public struct Rect
    {
        public float width;
        public float height;

        public Rect(float width, float height)
        {
            this.width = width;
            this.height = height;
        }
    }
}
