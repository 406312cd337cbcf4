/*
 * Holds a colour as hue, saturation, value and alpha, and converts to and from Unity's RGB Color.
 * Hue is in degrees, with -1 marking a grey whose hue is undefined; saturation and value use the 0
 * to 1 range of the RGB channels. ToColor picks one of six 60-degree sectors and blends the
 * neighbouring channels. The static helpers build a ColorHSV only to turn it straight back into a
 * Color.
 */
using UnityEngine;

class ColorHSV
{
    float h;
    float s;
    float v;
    float a;
    public ColorHSV(float h, float s, float v)
    {
        this.h = h;
        this.s = s;
        this.v = v;
        a = 1f;
    }
    public ColorHSV(float h, float s, float v, float a)
    {
        this.h = h;
        this.s = s;
        this.v = v;
        this.a = a;
    }
    /// <summary>
    /// The input colour's alpha is not read, so a keeps its default of 0 here.
    /// </summary>
    public ColorHSV(Color color)
    {
        float minComponent = Mathf.Min(Mathf.Min(color.r, color.g), color.b);
        float maxComponent = Mathf.Max(Mathf.Max(color.r, color.g), color.b);
        float chroma = maxComponent - minComponent;

        v = maxComponent;

        // Black (max 0) gets s 0 and h -1, and the early return also avoids dividing by max.
        if (!Mathf.Approximately(maxComponent, 0))
            s = chroma / maxComponent;
        else
        {
            s = 0;
            h = -1;
            return;
        }

        // Equal components mean a grey with no chroma, so hue is left at -1.
        if (Mathf.Approximately(minComponent, maxComponent))
        {
            v = maxComponent;
            s = 0;
            h = -1;
            return;
        }
        // Hue is the position inside the sector of the largest channel, offset by 0, 2 or 4
        // sextants; for (1, 0.5, 0), red is the max, chroma is 1, h is 0.5, and times 60 gives 30
        // degrees.
        if (color.r == maxComponent)
            h = (color.g - color.b) / chroma;
        else if (color.g == maxComponent)
            h = 2f + (color.b - color.r) / chroma;
        else
            h = 4f + (color.r - color.g) / chroma;

        h *= 60f;

        // A red-dominant colour with blue above green comes out negative; for example (1, 0, 0.5)
        // gives -30, which wraps to 330.
        if (h < 0f)
            h += 360f;

    }

    public Color ToColor()
    {
        // Zero saturation gives a grey whatever h holds, which covers the -1 hue.
        if (s == 0)
            return new Color(v, v, v, a);

        float hTemp = h / 60f;

        // i is the sector and f the fraction through it; p, q and t are the lowest, falling and
        // rising channel values. For 30 degrees with s = v = 1: i is 0, f 0.5, p 0 and t 0.5, so
        // case 0 returns (1, 0.5, 0).
        int i = (int)Mathf.Floor(hTemp);
        float f = hTemp - i;

        float p = v * (1f - s);
        float q = v * (1f - (s * f));
        float t = v * (1f - (s * (1f - f)));

        Color color = new Color(0f, 0f, 0f, a);

        switch (i)
        {
            case 0:
                color.r = v;
                color.g = t;
                color.b = p;
                break;

            case 1:
                color.r = q;
                color.g = v;
                color.b = p;
                break;

            case 2:
                color.r = p;
                color.g = v;
                color.b = t;
                break;

            case 3:
                color.r = p;
                color.g = q;
                color.b = v;
                break;

            case 4:
                color.r = t;
                color.g = p;
                color.b = v;
                break;

            // Catches sector 5 and any other index.
            default:
                color.r = v;
                color.g = p;
                color.b = q;
                break;
        }

        return color;
    }

    /// <summary>
    /// Low s or v draws give greyish or dark colours, and alpha is always 1 through the
    /// three-argument constructor.
    /// </summary>
    public static Color GetRandomColor()
    {
        // Hue in degrees, as ToColor expects.
        return new ColorHSV(Random.Range(0f, 360f), Random.Range(0f, 1f), Random.Range(0f, 1f)).ToColor();
    }

    public static Color GetRandomColor(float h, float s, float v)
    {
        return new ColorHSV(h, s, v).ToColor();
    }
}
