namespace Welletec.Polynom.Wrapper.FullMdm.Attributes
{
    /// <summary>
    /// What the code generator does with a type or member marked by GenerationOptionsAttribute.
    /// </summary>
    public enum GenerationOptions : int
    {
        ShouldBeGenerated = 0,
        ShouldNotBeGenerated = 1,
        ShouldNotBeGeneratedInApi = 2,
        UseServerRealization = 3,
        IsRtf = 4,
        DontNeedValidChecking = 5,
        ShouldBeNotifiable = 6,
    }
}
