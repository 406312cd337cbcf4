 
/*
 * Holds small Unity UI helpers. uSliderColors recolors an Image from a Slider's value by blending
 * between neighbouring entries of a color list. uTweenColorExt takes the tween factor from the
 * uTweener base and passes it to one helper per Graphic or Shadow. Each helper fades its target
 * from the color it had in Start toward ToColor. uTweenRotation blends between two Euler angle
 * sets and writes the result as a RectTransform's local rotation, and uMaxFadeValue only stores a
 * float.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;

 
public class uMaxFadeValue : MonoBehaviour
{
    public float MaxAlphaValue = 0f;
}

namespace uTools
{
    /******************** 数值大小影响颜色 ********************/
    [UnityEngine.AddComponentMenu("uTools/Tween/Slider Colors(uTools)")]
    public class uSliderColors : MonoBehaviour
    {
        /// <summary>
        /// Colors are spaced evenly over a value range of 0 to 1, and OnValueChanged always reads
        /// colors[0], so the array needs at least one entry.
        /// </summary>
        public Color[] colors = new Color[] { Color.red, Color.yellow, Color.green };
        public Image target = null;
        private Slider mSlider;

        void Start()
        {
            mSlider = GetComponent<Slider>();
            if (mSlider == null)
            {
                Debug.LogError(" 'uSliderColors' can't find 'Slider'.");
                return;
            }

            if (target == null)
            {
                // GetComponentInChildren also searches the slider's own GameObject, so the first
                // Image found there or below it is used.
                target = mSlider.GetComponentInChildren<Image>();
            }

            mSlider.onValueChanged.AddListener(OnValueChanged);
            // Applies the color once at startup so the starting value shows before the slider is
            // moved.
            OnValueChanged(mSlider.value);
        }

        public void OnValueChanged(float value)
        {
            // With three colors and value 0.75, newValue is 1.5 and floorValue is 1, so colors[1]
            // and colors[2] are blended at 0.5; value 1 gives floorValue 2, which selects
            // colors[2] exactly.
            float newValue = value * (colors.Length - 1);
            int floorValue = Mathf.FloorToInt(newValue);
            // Kept as the result when floorValue is at or past the array length, which happens
            // when the value is above 1.
            Color color = colors[0];
            if (floorValue + 1 < colors.Length)
            {
                color = Color.Lerp(colors[floorValue], colors[floorValue + 1],
    newValue - floorValue);
            }
            else if (floorValue < colors.Length)
            {
                color = colors[floorValue];
            }
            target.color = color;
        }
    }
}
/******************** Color ********************/
public class uTweenColorBaseExt
{
    /// <summary>
    /// Does nothing here; each subclass overrides it to write the blended color onto its own
    /// target.
    /// </summary>
    public virtual void OnUpdate(float factor, Color toColor)
    {
    }
}

namespace uTools
{
    public class uTweenColorExt : uTweener
    {
        public List<Graphic> ImageObjects = new List<Graphic>();

        public List<Shadow> EffectObjects = new List<Shadow>();

        public Color ToColor = Color.white;

        private bool _isInit = false;

        /// <summary>
        /// Filled once in Start with one helper for each Graphic and each Shadow, in list order.
        /// </summary>
        private readonly List<uTweenColorBaseExt> _colorBaseExts = new List<uTweenColorBaseExt>();

        protected void Start()
        {
            foreach (var imageObject in ImageObjects)
            {
                var objectExt = new uTweenColorExtObjects();
                objectExt.InitOn(imageObject);
                _colorBaseExts.Add(objectExt);
            }

            foreach (var shadow in EffectObjects)
            {
                var shadowExt = new uTweenColorShadowExt();
                shadowExt.InitOn(shadow);
                _colorBaseExts.Add(shadowExt);
            }

            _isInit = true;
        }

        protected override void OnUpdate(float _factor, bool _isFinished)
        {
            // Tween updates that arrive before Start has built the helpers are ignored.
            if (!_isInit)
            {
                return;
            }

            foreach (var colorBaseExt in _colorBaseExts)
            {
                // Every helper receives the same factor and target color, so all targets move in
                // step.
                colorBaseExt.OnUpdate(_factor, ToColor);
            }
        }
    }
}

public class uTweenColorExtObjects : uTweenColorBaseExt
{
    private Graphic _graphic;

    private Color _startColor;

    private bool _isInit = false;

    /// <summary>
    /// The current color is captured as the starting point here, so later tween frames blend from
    /// this color; a null graphic leaves the helper inactive.
    /// </summary>
    public void InitOn(Graphic graphic)
    {
        _graphic = graphic;
        if (_graphic == null)
        {
            return;
        }

        _startColor = _graphic.color;
        _isInit = true;
    }

    public override void OnUpdate(float factor, Color toColor)
    {
        base.OnUpdate(factor, toColor);

        if (_isInit)
        {
            // Factor 0 restores the captured color and factor 1 gives toColor.
            _graphic.color = Color.Lerp(_startColor, toColor, factor);
        }
    }
}

public class uTweenColorShadowExt : uTweenColorBaseExt
{
    private Shadow _shadow;

    private Color _startColor;

    private bool _isInit = false;

    /// <summary>
    /// Works like the Graphic helper but captures and drives the shadow's effectColor.
    /// </summary>
    public void InitOn(Shadow shadow)
    {
        _shadow = shadow;
        if (_shadow == null)
        {
            return;
        }

        _startColor = _shadow.effectColor;
        _isInit = true;
    }

    public override void OnUpdate(float factor, Color toColor)
    {
        base.OnUpdate(factor, toColor);

        if (_isInit)
        {
            _shadow.effectColor = Color.Lerp(_startColor, toColor, factor);
        }
    }
}
/*----Color----*/


/******************** 旋转度tween ********************/
 namespace uTools
{
    [AddComponentMenu("uTools/Tween/Tween Rotation(uTools)")]
    public class uTweenRotation : uTweener
    {
        public Vector3 from;
        public Vector3 to;

        private RectTransform mRectTransfrom;

        public RectTransform target;
        /// <summary>
        /// Resolved again on every access, and an assigned target takes precedence over this
        /// object's own RectTransform.
        /// </summary>
        public RectTransform cacheRectTransfrom
        {
            get
            {
                if (target == null)
                {
                    mRectTransfrom = GetComponent<RectTransform>();
                }
                else
                {
                    mRectTransfrom = target;
                }
                return mRectTransfrom;
            }
        }

        public Quaternion value
        {
            get
            {
                return cacheRectTransfrom.localRotation;
            }
            set
            {
                cacheRectTransfrom.localRotation = value;
            }
        }

        protected override void OnUpdate(float _factor, bool _isFinished)
        {
            // Blends the Euler angles, so from (0,0,0) to (0,0,360) makes a full turn, and factor
            // 0.5 gives 180 degrees about z.
            value = Quaternion.Euler(Vector3.Lerp(from, to, _factor));
        }

        static public uTweenRotation Begin(GameObject go, Vector3 from, Vector3 to, float duration = 1f, float delay = 0f)
        {
            uTweenRotation comp = uTweener.Begin<uTweenRotation>(go, duration);
            comp.from = from;
            comp.to = to;
            comp.duration = duration;
            comp.delay = delay;

            // A zero or negative duration applies the final rotation at once and disables the
            // component so it never runs frame updates.
            if (duration <= 0f)
            {
                comp.Sample(1f, true);
                comp.enabled = false;
            }
            return comp;
        }
    }
} /*----旋转度tween----*/
