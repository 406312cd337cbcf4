// Stand-in for the engine's Transform, written from this project's calls; not the engine's code.
using System.Collections.Generic;

namespace UnityEngine
{
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        Transform _parent;

        public Quaternion localRotation;
        public Vector3 localScale = Vector3.one;

        public Transform parent
        {
            get { return _parent; }
        }

        public void SetParent(Transform newParent)
        {
            if (_parent != null)
                _parent.children.Remove(this);
            _parent = newParent;
            if (newParent != null)
                newParent.children.Add(this);
        }

        public int childCount
        {
            get { return children.Count; }
        }

        public Transform GetChild(int index)
        {
            return children[index];
        }

        // World angles: the parent's and this one's added up.
        public Vector3 eulerAngles
        {
            // Unity wraps these angles into 0 to 360, but this stub returns the raw sum, which can
            // be negative or above 360.
            get { return _parent == null ? localRotation.eulerAngles : _parent.eulerAngles + localRotation.eulerAngles; }
            set { localRotation = Quaternion.Euler(_parent == null ? value : value - _parent.eulerAngles); }
        }
    }
}
