namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Именованный объект
/// </summary>
public class NamedObject : IdentifiableObject, INamedObject
{
    /// <summary>
    /// Имя
    /// </summary>
    public string Name { get; set; } = string.Empty;
}
