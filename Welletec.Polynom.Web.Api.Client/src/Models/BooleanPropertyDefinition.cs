#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Определение свойства набора типа "Boolean"
/// </summary>
public class BooleanPropertyDefinition : PropertyDefinition, IBooleanPropertyDefinition
{
}
