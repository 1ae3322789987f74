namespace Welletec.Polynom.Web.Api.Client.Enums;

/// <summary>
/// Параметры дерева классификации определений свойств.
/// </summary>
public enum PropDefClassificationTreeOptions
{
    None = 0,
    ShowTablePropertyDefinitionColumns = 1,
    Default = 0
}
