// Stand-in for the engine's UI Shadow effect, written from this project's calls; not the engine's code.
namespace UnityEngine.UI
{
    public class Shadow : MonoBehaviour
    {
        public Color effectColor = new Color(0f, 0f, 0f, 0.5f);
    }
}
