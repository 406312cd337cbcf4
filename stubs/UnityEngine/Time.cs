// Stand-in for the engine's Time: every frame is a fixed step.
namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime
        {
            get { return 1f / 30f; }
        }
    }
}
