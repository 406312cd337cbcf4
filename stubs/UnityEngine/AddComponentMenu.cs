// Stand-in for the engine's AddComponentMenu attribute: the editor's menu path, unused here.
using System;

namespace UnityEngine
{
    public class AddComponentMenu : Attribute
    {
        public AddComponentMenu(string menuName)
        {
        }
    }
}
