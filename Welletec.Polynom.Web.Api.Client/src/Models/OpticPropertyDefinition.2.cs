namespace Welletec.Polynom.Web.Api.Client.Models;

using Welletec.Polynom.Web.Api.Client.Interfaces;

/// <summary>
/// Оптическое свойство
/// </summary>
public class OpticPropertyDefinition : PropertyDefinition, IOpticPropertyDefinition
{
}
