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
    SearchManyToMany
}
