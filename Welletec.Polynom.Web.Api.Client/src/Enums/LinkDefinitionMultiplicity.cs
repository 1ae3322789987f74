namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Кратность определения связи.
/// </summary>
public enum LinkDefinitionMultiplicity
{
    OneToOne = 0,
    OneToMany = 1,
    ManyToOne = 2,
    ManyToMany = 3
}
