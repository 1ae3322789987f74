using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Свойство-идентификатор (GUID)
/// </summary>
public class GuidPropertyDefinition : PropertyDefinition, IGuidPropertyDefinition
{
}
