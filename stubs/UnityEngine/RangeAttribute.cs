// Stand-in for the engine's Range attribute: the editor's slider bounds, unused here.
using System;

namespace UnityEngine
{
    public class RangeAttribute : Attribute
    {
        public RangeAttribute(float min, float max)
        {
        }
    }
}
