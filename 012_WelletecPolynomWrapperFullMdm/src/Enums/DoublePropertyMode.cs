namespace Welletec.Polynom.Wrapper.FullMdm.Enums
{
    /// <summary>
    /// How a real number value is given.
    /// </summary>
    public enum DoublePropertyMode : int
    {
        Simple = 0,
        Range = 1,
        Tolerance = 2,
        NumberInRange = 3,
        Single = 4,
        Interval = 5,
        DimmableInterval = 6,
        Exact = 7,
        UpperAndLowerLimits = 8,
        ExactWithLimitTolerance = 9,
        ExactWithLimits = 10,
    }
}
