using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Группа определений связей
/// </summary>
public class LinkDefinitionGroup : AccessControlObject, ILinkDefinitionGroup
{
    /// <summary>
    /// Наименование
    /// </summary>
    public string Name { get; set; } = string.Empty;

    /// <summary>
    /// Родительская группа
    /// </summary>
    public IIdentifiableObject? ParentGroup { get; set; }
}
