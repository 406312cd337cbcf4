// Stand-in for the engine's MonoBehaviour, written from this project's calls; not the engine's code.
using System.Collections;

namespace UnityEngine
{
    public class MonoBehaviour : Behaviour
    {
        internal bool awoken;
        internal bool started;

        // The first part runs at once, the rest one step a frame.
        public void StartCoroutine(IEnumerator routine)
        {
            if (routine.MoveNext())
                EngineHost.coroutines.Add((this, routine));
        }
    }
}
