// Stand-in for the engine's Behaviour, written from this project's calls; not the engine's code.
namespace UnityEngine
{
    public class Behaviour : Component
    {
        public bool enabled = true;
    }
}
