/// <summary>
/// Easing: Tween maps elapsed time t over duration d to a value moving from b to b+c, quadratic for
/// the three eased types and linear for None. For example, QuadOut at t=d/2 gives -c*0.5*(-1.5)+b,
/// that is b+0.75c.
/// </summary>
public static class Tweener
{
    public enum Type
    {
        None,
        QuadIn,
        QuadOut,
        QuadInOut
    }

    // t: elapsed time, b: start value, c: change in value, d: duration
    public static float Tween(Type type, float t, float b, float c, float d, float a = 0, float p = 0)
    {
        switch (type)
        {
            case Type.QuadIn:
                t /= d;
                return c * t * t + b;
            case Type.QuadOut:
                t /= d;
                return -c * t * (t - 2) + b;
            case Type.QuadInOut:
                t /= d / 2;
                if (t < 1)
                    return c / 2 * t * t + b;
                t--;
                return -c / 2 * (t * (t - 2) - 1) + b;
        }

        return c * t / d + b;
    }
}
