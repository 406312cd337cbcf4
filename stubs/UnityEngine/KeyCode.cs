// Stand-in for the engine's KeyCode, written from this project's calls; not the engine's code.
namespace UnityEngine
{
    public enum KeyCode
    {
        Space,
        Escape
    }
}
