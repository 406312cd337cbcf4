// Stand-in for the engine's UI Slider, written from this project's calls; not the engine's code.
using UnityEngine.Events;

namespace UnityEngine.UI
{
    public class Slider : MonoBehaviour
    {
        public UnityEvent<float> onValueChanged = new UnityEvent<float>();
        float _value;

        // A change fires onValueChanged.
        public float value
        {
            get { return _value; }
            set
            {
                if (_value == value)
                    return;
                _value = value;
                onValueChanged.Invoke(value);
            }
        }
    }
}
