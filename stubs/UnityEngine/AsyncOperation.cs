// Stand-in for the engine's AsyncOperation: a scene load whose progress rises a step a frame.
namespace UnityEngine
{
    public class AsyncOperation
    {
        internal int scene;
        public float progress;
        public bool allowSceneActivation = true;
    }
}
