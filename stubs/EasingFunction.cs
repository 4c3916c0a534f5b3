// Stand-in for the easing-function library the game ships with: the curve type and the one curve it uses.

public static class EasingFunction
{
    public delegate float Function(float start, float end, float value);

    /// <summary>
    /// Goes from start to end like a ball dropped on the floor: three ever smaller bounces before it
    /// rests at end.
    /// </summary>
    public static float EaseOutBounce(float start, float end, float value)
    {
        const float first = 1 / 2.75f, stretch = 7.5625f;
        float distance = end - start;
        float rest;

        if (value < first) rest = 0;
        else if (value < 2 * first) { value -= 1.5f * first; rest = 0.75f; }
        else if (value < 2.5f * first) { value -= 2.25f * first; rest = 0.9375f; }
        else { value -= 2.625f * first; rest = 0.984375f; }

        return start + distance * (stretch * value * value + rest);
    }
}
