using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Целочисленное свойство
/// </summary>
public class IntegerPropertyDefinition : PropertyDefinition, IIntegerPropertyDefinition
{
}
