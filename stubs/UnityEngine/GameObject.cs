// Stand-in for the engine's GameObject, written from this project's calls; not the engine's code.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep;
        internal bool active = true;

        // This game is all UI: every object's transform is a RectTransform.
        public Transform transform;

        public GameObject(string name)
        {
            this.name = name;
            // The engine gives a new object a plain Transform; this stub always gives it a
            // RectTransform.
            transform = new RectTransform();
            Attach(transform);
            EngineHost.objects.Add(this);
        }

        public bool activeSelf
        {
            get { return active; }
        }

        public bool activeInHierarchy
        {
            get { return active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            if (active == value)
                return;
            active = value;
            if (value && activeInHierarchy && !EngineHost.building)
                EngineHost.Wake(this);
        }

        internal void Attach(Component component)
        {
            component.gameObject = this;
            components.Add(component);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T();
            Attach(component);
            if (component is MonoBehaviour behaviour && activeInHierarchy && !EngineHost.building)
                EngineHost.Enable(behaviour);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SendMessage(string methodName)
        {
            foreach (MonoBehaviour behaviour in components.OfType<MonoBehaviour>().ToArray())
                EngineHost.Send(behaviour, methodName);
        }
    }
}
