namespace Welletec.Polynom.Wrapper.FullMdm.Attributes
{
    /// <summary>
    /// Kind of an interface member, as marked by MetaMemberTypeAttribute for the generator.
    /// </summary>
    public enum MemberTypes : int
    {
        Attribute = 0,
        DerivedAttribute = 1,
        DerivedDefaultAttribute = 2,
        Role = 3,
        RoleDefault = 4,
        Derived = 5,
        Data = 6,
    }
}
