// Stand-in for the engine's UnityEvent, written from this project's calls; not the engine's code.
using System.Collections.Generic;

namespace UnityEngine.Events
{
    public class UnityEvent
    {
        readonly List<UnityAction> _calls = new List<UnityAction>();

        public void AddListener(UnityAction call)
        {
            _calls.Add(call);
        }

        public void RemoveListener(UnityAction call)
        {
            _calls.Remove(call);
        }

        public void RemoveAllListeners()
        {
            _calls.Clear();
        }

        // Runs the listeners there were at the call, so one may remove itself.
        public void Invoke()
        {
            foreach (UnityAction call in _calls.ToArray())
                call();
        }
    }
}
