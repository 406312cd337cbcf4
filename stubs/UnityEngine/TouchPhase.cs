// Stand-in for the engine's TouchPhase, written from this project's calls; not the engine's code.
namespace UnityEngine
{
    public enum TouchPhase
    {
        Began,
        Stationary,
        Ended
    }
}
