using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Свойство
/// </summary>
public class Property : IdentifiableObject, IProperty
{
}
