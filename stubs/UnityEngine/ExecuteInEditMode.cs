// Stand-in for the engine's ExecuteInEditMode attribute: there is no editor here.
using System;

namespace UnityEngine
{
    public class ExecuteInEditMode : Attribute
    {
    }
}
