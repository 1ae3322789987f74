namespace Welletec.Polynom.Web.Api.Data.Icons;

/// <summary>
/// Icon codes of links, by the multiplicity of their ends.
/// </summary>
public enum IconCodes
{
    None = 0,
    SearchOneToOne,
    SearchOneToMany,
    SearchManyToOne,
    SearchManyToMany,
    /// <summary>One end of a one-to-many link.</summary>
    OneTo,
    /// <summary>One end of a one-to-one link.</summary>
    IdOneTo,
    /// <summary>Many end of a many-to-many link.</summary>
    ManyTo,
    /// <summary>Many end of a many-to-one link.</summary>
    IdManyTo,
    /// <summary>Link whose end multiplicity is not set.</summary>
    LinkInvalid,
    /// <summary>One-to-one link.</summary>
    OneToOne,
    /// <summary>Many-to-one link.</summary>
    ManyToOne,
    /// <summary>One-to-many link.</summary>
    OneToMany,
    /// <summary>Many-to-many link.</summary>
    ManyToMany
}
