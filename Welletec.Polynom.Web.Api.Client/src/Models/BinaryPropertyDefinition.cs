#nullable enable

using Welletec.Polynom.Web.Api.Client.Interfaces;

namespace Welletec.Polynom.Web.Api.Client.Models;

/// <summary>
/// Определение свойства набора типа "Двоичные данные"
/// </summary>
public class BinaryPropertyDefinition : PropertyDefinition, IBinaryPropertyDefinition
{
}
