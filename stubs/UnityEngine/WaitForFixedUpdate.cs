// Stand-in for the engine's WaitForFixedUpdate: a coroutine waits one frame on it.
namespace UnityEngine
{
    public class WaitForFixedUpdate
    {
    }
}
