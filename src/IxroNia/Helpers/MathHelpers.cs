namespace IxroNia.Helpers
{
    /// <summary>
    /// Percent arithmetic: 30 of 60 is 50 percent, and 50 percent of 600 is 300.
    /// </summary>
    public static class MathHelpers
    {
        public static float Percent(float total, float part)
        {
            return part / total * 100f;
        }

        public static float ByPercent(float value, float percent)
        {
            return value * percent / 100f;
        }
    }
}
