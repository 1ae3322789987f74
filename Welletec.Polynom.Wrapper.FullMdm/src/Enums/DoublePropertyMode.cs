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
        // 001's names of the first four modes.
        Exact = Simple,
        UpperAndLowerLimits = Range,
        ExactWithLimitTolerance = Tolerance,
        ExactWithLimits = NumberInRange,
    }
}
