// Stand-in for the engine's base object, written from this project's calls; not the engine's code.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aliveA = !(a is null) && !a.destroyed;
            bool aliveB = !(b is null) && !b.destroyed;
            return aliveA || aliveB ? ReferenceEquals(a, b) : true;
        }

        public static bool operator !=(Object a, Object b)
        {
            return !(a == b);
        }

        public static T Instantiate<T>(T original) where T : Object
        {
            var map = new Dictionary<Object, Object>();
            // The engine can also clone a Component; this stub casts the argument to GameObject,
            // so a Component throws InvalidCastException.
            GameObject copy = EngineHost.Clone((GameObject)(Object)original, null, map);
            EngineHost.CopyFields(map);
            if (!EngineHost.building && copy.activeInHierarchy)
                EngineHost.Wake(copy);
            return (T)(Object)copy;
        }

        public static void Destroy(Object obj)
        {
            EngineHost.pendingDestroy.Add(obj);
        }

        public static void DontDestroyOnLoad(Object obj)
        {
            GameObject go = obj as GameObject ?? ((Component)obj).gameObject;
            go.keep = true;
        }

        public static Object FindObjectOfType(Type type)
        {
            return EngineHost.All<Component>().FirstOrDefault(type.IsInstanceOfType);
        }
    }
}
