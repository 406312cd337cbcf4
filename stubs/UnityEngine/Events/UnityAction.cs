// Stand-in for the engine's UnityAction delegates, written from this project's calls; not the engine's code.
namespace UnityEngine.Events
{
    public delegate void UnityAction();

    public delegate void UnityAction<T0>(T0 arg0);
}
