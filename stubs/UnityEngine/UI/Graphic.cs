// Stand-in for the engine's UI Graphic, written from this project's calls; not the engine's code.
using System.Collections.Generic;

namespace UnityEngine.UI
{
    public class Graphic : MonoBehaviour
    {
        public Color color = Color.white;

        public RectTransform rectTransform
        {
            get { return transform as RectTransform; }
        }

        protected virtual void OnFillVBO(List<UIVertex> vbo)
        {
        }

        // What the canvas does to draw it: the vertices that OnFillVBO gives.
        public List<UIVertex> Rebuild()
        {
            var vbo = new List<UIVertex>();
            OnFillVBO(vbo);
            return vbo;
        }
    }
}
