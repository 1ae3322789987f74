namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Параметры дерева классификации определений связей.
/// </summary>
public enum LinkDefClassificationTreeOptions
{
    None = 0,
    ShowLinkDefinitionEnds = 1,
    LinksOnly = 2,
    ShowOnlyLinksWithCompatibilityConditions = 3
}
