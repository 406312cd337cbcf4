// Stand-in for the engine's Quaternion, written from this project's calls; not the engine's code.
// It keeps the Euler angles only: this game turns things round z alone.
namespace UnityEngine
{
    public struct Quaternion
    {
        public Vector3 eulerAngles;

        public static Quaternion Euler(Vector3 euler)
        {
            return new Quaternion { eulerAngles = euler };
        }
    }
}
