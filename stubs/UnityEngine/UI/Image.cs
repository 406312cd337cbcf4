// Stand-in for the engine's UI Image, written from this project's calls; not the engine's code.
namespace UnityEngine.UI
{
    public class Image : Graphic
    {
    }
}
