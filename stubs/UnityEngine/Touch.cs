// Stand-in for the engine's Touch, written from this project's calls; not the engine's code.
namespace UnityEngine
{
    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }
}
